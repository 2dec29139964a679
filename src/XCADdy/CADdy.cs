using CADDYFRAMELib;
using CADDYLib;
using CADDYUILib;

namespace XCADdy
{
	public static class CADdy
	{
		// the host's debug flag, set before it creates the add-ins
		public static bool _eDebug;
		public static ICADdy TheCADdy;

		public static ICADdyFrameManager FrameManager { get { return TheCADdy.FrameManager; } }
		public static ICADdyUIManager UIManager { get { return TheCADdy.UIManager; } }
	}
}
