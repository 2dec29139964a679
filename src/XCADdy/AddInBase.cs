/*
 * Base for add-ins: connecting stores the host in the static CADdy, then lets each subclass
 * register its command pools through the host's frame manager.
 */
using System.Runtime.InteropServices;
using CADDYLib;

namespace XCADdy
{
	[ComVisible(true)]
	public abstract class AddInBase : ICADdyAddIn
	{
		protected AddInBase(string clsid, string progId, string description)
		{
		}

		public void Connect(ICADdy pCADdy)
		{
			// the first add-in that a host connects registers the framework's pools
			if (CADdy.TheCADdy != pCADdy)
			{
				// This is set first because the pools below reach the host through CADdy.
				CADdy.TheCADdy = pCADdy;
				AddCommandPool(new CmdPoolWebBrowser());
				new MessagePoolWebBrowser();
			}
			AddCommandPools();
		}

		public abstract void AddCommandPools();

		public void AddCommandPool(CommandPoolBase pool)
		{
			CADdy.FrameManager.AddCommandPool(pool);
		}
	}
}
