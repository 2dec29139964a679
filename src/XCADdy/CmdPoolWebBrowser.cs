/*
 * Provides webBrowser.open and webBrowser.close, keeping one WebView2BrowserForm per -id, so open
 * shows an existing window and close closes it.
 */
using System.Collections.Generic;
using CADDYFRAMELib;

namespace XCADdy
{
	internal class CmdPoolWebBrowser : CommandPoolBase
	{
		private Dictionary<string, WebView2BrowserForm> _forms = new Dictionary<string, WebView2BrowserForm>();

		public CmdPoolWebBrowser()
			: base("webBrowser", null)
		{
			rAddCommand("open", tagCMDFLAG.CMD_PUSH, DoOpen);
			rAddCommand("close", tagCMDFLAG.CMD_PUSH, DoClose);
		}

		public int DoOpen(int cmd, int data, string command)
		{
			CmdLineScanner sPar = new CmdLineScanner("-id -resize -width -height -startup");
			if (sPar.Scan(data))
			{
				CADdy.UIManager.Error(sPar.ToString());
				return 1;
			}
			string id = sPar.getOption("-id");
			// Both an -id and a positional URL or file are required; otherwise the pool's "open"
			// message is shown as usage.
			if (id == null || sPar.getArgument() == null)
			{
				CADdy.UIManager.Error(CADdy.FrameManager.GetMessage("webBrowser", "open"));
				return 1;
			}

			WebView2BrowserForm form;
			if (!_forms.TryGetValue(id, out form))
			{
				// Size options apply only when the window is created and default to 800 by 600.
				form = new WebView2BrowserForm(id, sPar.getArgument(), int.Parse(sPar.getOption("-width") ?? "800"), int.Parse(sPar.getOption("-height") ?? "600"), true);
				form.setWindowOption("resize", sPar.checkOption("-resize"));
				form.setWindowOption("startup", sPar.checkOption("-startup"));
				// Dropping the entry on close lets a later open with the same id build a fresh
				// window.
				form.FormClosed += (s, e) => _forms.Remove(id);
				_forms[id] = form;
			}
			form.Show();
			return 0;
		}

		public int DoClose(int cmd, int data, string command)
		{
			CmdLineScanner sPar = new CmdLineScanner("-id");
			if (sPar.Scan(data))
			{
				CADdy.UIManager.Error(sPar.ToString());
				return 1;
			}
			WebView2BrowserForm form;
			// An absent or unknown id closes nothing and still returns 0.
			if (_forms.TryGetValue(sPar.getOption("-id") ?? "", out form))
				form.Close();
			return 0;
		}
	}
}
