/*
 * Window holding a WebView2 that fills it; its options dictionary keeps the id and the last value
 * set for each option, and setting width, height or resize also changes the form. Navigation first
 * waits for the browser core, then exposes the scripting API object to page script under
 * _scriptingAPIName, and only then loads the URL, so the page can find the object from its first
 * load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CADdyAddIn;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace XCADdy
{
	public class WebView2BrowserForm : Form
	{
		private string _urlOrFile;
		private Dictionary<string, object> _options = new Dictionary<string, object>();
		protected object _scriptingAPI;
		protected string _scriptingAPIName = "CADdy";

		public WebView2 WebView { get; } = new WebView2 { Dock = DockStyle.Fill };

		// Without startNavigation the caller sets its own scripting API, then calls StartNavigation.
		public WebView2BrowserForm(string id, string urlOrFile, int width, int height, bool startNavigation)
		{
			_urlOrFile = urlOrFile;
			_scriptingAPI = new CADdyScriptingAPI(this);
			_options["id"] = id;
			setWindowOption("width", width);
			setWindowOption("height", height);
			Controls.Add(WebView);
			WebView.NavigationCompleted += webBrowser_DocumentCompleted;
			if (startNavigation)
				StartNavigation();
		}

		protected async void StartNavigation()
		{
			await WebView.EnsureCoreWebView2Async(null);
			WebView.CoreWebView2.AddHostObjectToScript(_scriptingAPIName, _scriptingAPI);
			WebView.Source = new Uri(_urlOrFile);
		}

		protected virtual void webBrowser_DocumentCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
		{
		}

		public object getWindowOption(string name)
		{
			object value;
			_options.TryGetValue(name, out value);
			return value;
		}

		public void setWindowOption(string name, object value)
		{
			// The raw value is stored, so a width set as 500.0 reads back as a double while the
			// form gets 500.
			_options[name] = value;
			if (name == "width")
				Width = Convert.ToInt32(value);
			if (name == "height")
				Height = Convert.ToInt32(value);
			if (name == "resize")
				FormBorderStyle = Convert.ToBoolean(value) ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
		}
	}
}
