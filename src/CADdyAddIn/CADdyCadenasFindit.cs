/*
 * Adds a COM-registered add-in that, on connecting, registers a "cadenasFindit" command pool and
 * loads that pool's messages from Messages.ini. Its one "open" command accepts no options. It
 * keeps at most one CadenasFinditForm: repeated opens show the same window, and a new one is built
 * only after the previous one is disposed.
 */
using System.Runtime.InteropServices;
using CADDYFRAMELib;
using XCADdy;

namespace CADdyAddIn
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4E7A2C58-1B9D-4F36-8A05-C2D9E3B7F164")]
	[ProgId("CADdyAddIn.CADdyCadenasFindit")]
	public class CADdyCadenasFindit : AddInBase
	{
		public CADdyCadenasFindit()
			: base("4E7A2C58-1B9D-4F36-8A05-C2D9E3B7F164", "CADdyAddIn.CADdyCadenasFindit", "CADdy++ 3DfindIT")
		{
		}

		public override void AddCommandPools()
		{
			AddCommandPool(new CmdPoolCadenasFindit());
			// The constructor itself copies the messages into the host, so no reference to the
			// object is kept.
			new MessagePoolCadenasFindit();
		}
	}

	internal class MessagePoolCadenasFindit : MessagePoolBase
	{
		public MessagePoolCadenasFindit()
			: base("cadenasFindit")
		{
			AddCommandMessages("cadenasFindit");
		}
	}

	internal class CmdPoolCadenasFindit : CommandPoolBase
	{
		private CadenasFinditForm _form;

		public CmdPoolCadenasFindit()
			: base("cadenasFindit", null)
		{
			rAddCommand("open", tagCMDFLAG.CMD_PUSH, DoOpen);
		}

		public int DoOpen(int cmd, int data, string command)
		{
			CmdLineScanner sPar = new CmdLineScanner("");
			if (sPar.Scan(data))
			{
				CADdy.UIManager.Error(sPar.ToString());
				return 1;
			}
			if (_form == null || _form.IsDisposed)
				_form = new CadenasFinditForm("cadenasFindit", "https://www.3dfindit.com/", 1024, 768);
			_form.Show();
			return 0;
		}
	}
}
