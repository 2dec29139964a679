/*
 * Registers a COM add-in that adds a "startAssistent" command pool with open and close commands,
 * then sends ".startAssistent.open -startup" to show the assistant at once. DoOpen builds a
 * ".webBrowser.open" command from optional window sizes in an INI file under the executable's
 * AddIns folder. DoClose closes the browser window with the same id.
 */
using System;
using System.Runtime.InteropServices;
using CADDYFRAMELib;
using CADDYLib;
using XCADdy;

namespace CADdyAddIn
{
    /// <summary>
    /// The Guid must stay equal to _strCLSID passed to the base constructor.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
	[Guid("BCFA5B70-9D07-4B0C-A71E-79A61057297A")]
	[ProgId("CADdyAddIn.CADdyStartAssistent")]
	public class CADdyStartAssistent : AddInBase
    {
		// ProgId and CLSID --------------------------------------
		private const string _strCLSID			= "BCFA5B70-9D07-4B0C-A71E-79A61057297A";
		private const string _strProgId			= "CADdyAddIn.CADdyStartAssistent";
		private const string _strDescription	= "CADdy++ Start Assistent";
        public CADdyStartAssistent()
			: base(_strCLSID, _strProgId, _strDescription)
		{
			if (CADdy._eDebug)
			{
				ConsoleManager.Show();
			}
		}
 		/// <summary>
 		/// The pool is added before the command naming it is sent.
 		/// </summary>
 		public override void AddCommandPools()
		{
			AddCommandPool(new CmdPoolStartAssistent());

			//Startaufruf des Startassitenten
			CADdy.FrameManager.SendCommand(".startAssistent.open -startup");
		}
    }

	internal class CmdPoolStartAssistent : CommandPoolBase
	{
		public CmdPoolStartAssistent()
			: base("startAssistent", null)
		{
			// The combined value is 2, the same as CMD_PUSH alone.
			tagCMDFLAG eFlagBreak = tagCMDFLAG.CMD_NOBREAK | tagCMDFLAG.CMD_PUSH;

			rAddCommand("open", eFlagBreak, DoOpen);
			rAddCommand("close", eFlagBreak, DoClose);
		}

		public int DoOpen(int cmd, int data, string command)
		{
			// Appends directly, so ExeDirectory must end with a path separator.
			string strConfigDir = CADdy.TheCADdy.ExeDirectory + "AddIns\\";

			CmdLineScanner sPar = new CmdLineScanner("-startup");
			// A true result means the parameters were rejected; the scanner's text is shown and 1
			// returned.
			if (sPar.Scan(data))
			{
				CADdy.UIManager.Error(sPar.ToString());
				return 1;
			}

			bool bStartup = sPar.checkOption("-startup");
			
			string strCommand = ".webBrowser.open -id StartAssistent -resize";
			string strHeight = IniFile.GetIniFileString(strConfigDir + "CADdyStartAssistent.ini", "window", "height", "");
			string strWidth = IniFile.GetIniFileString(strConfigDir + "CADdyStartAssistent.ini", "window", "width", "");
			if (strHeight != "")
			{
				strCommand += " -height " + strHeight;
			}
			if (strWidth != "")
			{
				strCommand += " -width " + strWidth;
			}
			if (bStartup)
			{
				strCommand += " -startup";
			}
			// E.g. height 600, width 800 and -startup give ".webBrowser.open -id StartAssistent
			// -resize -height 600 -width 800 -startup <…AddIns\HTML\StartAssistent.html>".
			strCommand += " <" + strConfigDir + "HTML\\StartAssistent.html>";

			CADdy.FrameManager.ExecuteCommand(strCommand);
			
			return 0;
		}

		public int DoClose(int cmd, int data, string command)
		{
			CmdLineScanner sPar = new CmdLineScanner("");
			if (sPar.Scan(data))
			{
				CADdy.UIManager.Error(sPar.ToString());
				return 1;
			}

			// Uses the id DoOpen gave the window.
			CADdy.FrameManager.ExecuteCommand(".webBrowser.close -id StartAssistent");

			return 0;
		}
	}
}
