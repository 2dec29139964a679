using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CADdyAddIn;
using CADdyHost;
using XCADdy;
using Xunit;

// The add-ins share the static CADdy.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AddInTests : IDisposable
{
	StringWriter _out = new StringWriter();
	Host _host;

	public AddInTests()
	{
		Console.SetOut(_out);
	}

	public void Dispose()
	{
		// The list is copied first because disposing a form removes it from OpenForms.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
		CADdy._eDebug = false;
	}

	// runs what is posted to the window thread, until done() or 5 s
	string Pump(Func<bool> done = null)
	{
		// The first pass always runs; later passes continue only while done reports false, so with
		// no done exactly one pass runs.
		for (int i = 0; i < 250 && (i == 0 || done != null && !done()); i++)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
		string output = _out.ToString();
		// Clearing the buffer makes each call return only the output written since the previous
		// call.
		_out.GetStringBuilder().Clear();
		return output;
	}

	string Start(bool debug = false)
	{
		CADdy._eDebug = debug;
		_host = new Host();
		// No command may run while the host is built; the start commands are echoed only once the
		// loop is pumped.
		Assert.DoesNotContain(">", _out.ToString());
		return Pump();
	}

	string Run(string command)
	{
		_host.ExecuteCommand(command);
		return Pump();
	}

	WebView2BrowserForm Window(string id)
	{
		// Only visible forms count, so a hidden window reads as null.
		return Application.OpenForms.OfType<WebView2BrowserForm>().SingleOrDefault(f => f.Visible && (string)f.getWindowOption("id") == id);
	}

	CADdyScriptingAPI API(string id)
	{
		return (CADdyScriptingAPI)Window(id).WebView.CoreWebView2.HostObjects["CADdy"];
	}

	[Fact]
	public void StartPageOpensAfterLoadingAndCloses()
	{
		string output = Start();
		Assert.Contains("> .startAssistent.open -startup\n> .webBrowser.open -id StartAssistent -resize -height 500 -width 700 -startup <" + _host.ExeDirectory + "AddIns\\HTML\\StartAssistent.html>", output);
		var form = Window("StartAssistent");
		Assert.Equal(new[] { 700, 500 }, new[] { form.Width, form.Height });
		Assert.EndsWith("StartAssistent.html", form.WebView.Text);

		Assert.Contains("> .webBrowser.close -id StartAssistent", Run(".startAssistent.close"));
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void StartPageLeavesOutWhatTheIniLacks()
	{
		Start();
		string ini = _host.ExeDirectory + "AddIns/CADdyStartAssistent.ini", saved = File.ReadAllText(ini);
		// With only a width in the INI, the issued open carries -width 640 and no -height; the
		// file is restored in finally.
		File.WriteAllText(ini, "[window]\nwidth=640");
		try
		{
			Assert.Contains("> .webBrowser.open -id StartAssistent -resize -width 640 <", Run(".startAssistent.open"));
		}
		finally
		{
			File.WriteAllText(ini, saved);
		}
	}

	[Fact]
	public void CommandsRejectBadArguments()
	{
		Start();
		// The "= 1" line comes from the host, which prints any nonzero result.
		Assert.Equal("> .startAssistent.open -bogus\nError: unknown option -bogus\n= 1\n", Run(".startAssistent.open -bogus"));
		Assert.Equal("> .startAssistent.close -x\nError: unknown option -x\n= 1\n", Run(".startAssistent.close -x"));
		Assert.Contains("Error: unknown option -x", Run(".cadenasFindit.open -x"));
		Assert.Contains("Error: unknown option -zoom", Run(".webBrowser.open -zoom <x>"));
		// An -id without a URL gives the usage message.
		Assert.Contains("Error: .webBrowser.open -id ID [", Run(".webBrowser.open -id a"));
	}

	[Fact]
	public void DebugModeShowsTheConsoleAndReportsScriptCalls()
	{
		Assert.Contains("CADdy debug console", Start(true));
		API("StartAssistent").hide();
		Assert.Contains("Information: hide()", Pump());
	}

	[Fact]
	public void WebBrowserOpensOneWindowAnIdAndCloses()
	{
		Start();
		Run(".webBrowser.open -id a -width 400 -height 300 <http://localhost/x.html>");
		// A second open with the same id reuses the window, so it keeps 400 by 300 rather than the
		// 800 by 600 defaults.
		Run(".webBrowser.open -id a <http://localhost/x.html>");
		var form = Window("a");
		Assert.Equal(new[] { 400, 300 }, new[] { form.Width, form.Height });
		Assert.Equal("http://localhost/x.html", form.WebView.Text);
		Assert.Equal(".webBrowser.close -id ID", _host.GetMessage("webBrowser", "close"));

		Run(".webBrowser.close -id a");
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void PageScriptsDriveTheHost()
	{
		Start();
		Run(".webBrowser.open -id a <http://localhost/a.html>");
		var api = API("a");
		api.sendCommand(".startAssistent.close");
		api.executeCommand(".startAssistent.open");
		// sendCommand is posted and runs after the executed open, so open is echoed before close.
		Assert.Matches("^> .startAssistent.open\n.*\n> .startAssistent.close\n", Pump());

		Assert.Equal(false, api.getWindowOption("startup"));
		api.setWindowOption("width", 500.0);
		Assert.Equal(500, Window("a").Width);

		api.setCADdyOption("startAssistent", "window", "x", 1);
		Assert.Equal(1, api.getCADdyOption("startAssistent", "window", "x"));
		// Options exist only for registered pools, so an unknown pool gives null.
		Assert.Null(api.getCADdyOption("none", "window", "x"));

		api.hide();
		Assert.Null(Window("a"));
	}

	[Fact]
	public void FinditRunsQueuedScriptsInPriorityOrderOnceReady()
	{
		Start();
		Run(".cadenasFindit.open");
		Run(".cadenasFindit.open");
		var form = Application.OpenForms.OfType<CadenasFinditForm>().Single();
		Assert.Equal("3DfindIT", form.Text);
		Assert.Same(form.NativeAPI, form.WebView.CoreWebView2.HostObjects["ThreeDfinditNativeAPI"]);

		form.API.LoadByMident("a'b");
		form.API.SetProperty("cadsystem", "x");
		form.API.DoGeoSearch(true);
		// Until ready() is called, the calls stay queued, and a full five-second pump prints
		// nothing.
		Assert.Equal("", Pump(() => false));

		form.NativeAPI.ready();
		form.API.StartGeoSearch("f");
		form.API.SendGeoSearchChunkBase64("Zg==");
		form.API.EndGeoSearchChunkBase64();
		// setProperty runs first although it was queued second, and the quote in a'b is escaped.
		Assert.Equal("script: window.ThreeDfinditAPI.setProperty('cadsystem', 'x')\nscript: window.ThreeDfinditAPI.loadByMident('a\\'b')\n" +
			"script: window.ThreeDfinditAPI.doGeoSearch(true)\nscript: window.ThreeDfinditAPI.startGeoSearch('f')\n" +
			"script: window.ThreeDfinditAPI.sendGeoSearchChunkBase64('Zg==')\nscript: window.ThreeDfinditAPI.endGeoSearchChunkBase64()\n",
			Pump(() => _out.ToString().EndsWith("()\n")));
	}

	[Fact]
	public void SortedListKeepsOrderAndTakesTheGivenIndex()
	{
		var list = new List<int>();
		foreach (int i in new[] { 3, 1, 2 })
			list.LockedAdd(i, Comparer<int>.Default);
		// Sorted as 1, 2, 3, index 1 yields 2 and leaves 1, 3; index 2 is then out of range.
		Assert.Equal(2, list.LockedTake(1));
		Assert.Equal(new[] { 1, 3 }, list);
		Assert.Throws<ArgumentOutOfRangeException>(() => list.LockedTake(2));
	}

	[Fact]
	public void IniFileFallsBackToTheDefault()
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "[a]\n;x=0\nx = 1\n[b]\ny=2");
		// Section and key match regardless of case, ";x=0" is a comment, and spaces around "=" are
		// trimmed; y lives in [b], [c] does not exist and the last file is missing, so each of
		// those gives the default.
		Assert.Equal("1", IniFile.GetIniFileString(file, "A", "X", "d"));
		Assert.Equal("d", IniFile.GetIniFileString(file, "a", "y", "d"));
		Assert.Equal("d", IniFile.GetIniFileString(file, "c", "x", "d"));
		Assert.Equal("d", IniFile.GetIniFileString(file + "-", "a", "x", "d"));
	}
}
