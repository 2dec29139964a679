// WebView2 stand-in: a plain stand-in for the browser engine, which needs Windows' Edge runtime. It shows
// only the page's address and prints each script it is asked to run.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
	public class CoreWebView2Environment
	{
	}

	public class CoreWebView2NavigationCompletedEventArgs : EventArgs
	{
	}

	public class CoreWebView2
	{
		public Dictionary<string, object> HostObjects = new Dictionary<string, object>();

		public void AddHostObjectToScript(string name, object rawObject) => HostObjects[name] = rawObject;
	}
}

namespace Microsoft.Web.WebView2.WinForms
{
	public class WebView2 : Label
	{
		public CoreWebView2 CoreWebView2 { get; private set; }

		public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

		public Uri Source
		{
			set
			{
				Text = value.ToString();
				NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
			}
		}

		public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
		{
			CoreWebView2 = CoreWebView2 ?? new CoreWebView2();
			return Task.CompletedTask;
		}

		public Task<string> ExecuteScriptAsync(string script)
		{
			Console.WriteLine("script: " + script);
			return Task.FromResult("null");
		}
	}
}
