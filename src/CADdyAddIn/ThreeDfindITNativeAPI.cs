using System.Runtime.InteropServices;

namespace CADdyAddIn
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class ThreeDfindITNativeAPI
	{
		private CadenasFinditForm _form;

		public ThreeDfindITNativeAPI(CadenasFinditForm form)
		{
			_form = form;
		}

		// The 3DfindIT page calls this once its API takes calls.
		public void ready()
		{
			_form.IsReady.Set();
		}
	}
}
