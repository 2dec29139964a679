/*
 * Defines a message pool named "webBrowser" and adds its command messages.
 */
namespace XCADdy
{
	internal class MessagePoolWebBrowser : MessagePoolBase
	{
		public MessagePoolWebBrowser()
			: base("webBrowser")
		{
			AddCommandMessages("webBrowser");
		}
	}
}
