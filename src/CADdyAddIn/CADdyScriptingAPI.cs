/*
 * Exposes a COM-visible object through which browser-hosted script drives the CAD host. Command
 * strings are passed to CADdy.FrameManager, while hiding and window options are delegated to the
 * owning WebView2BrowserForm. Named option values are read and written on whatever object
 * WrapOptions.Find returns for a pool and options name. When CADdy._eDebug is set, each call first
 * reports its name through UIManager.Information.
 */
using System.Runtime.InteropServices;
using XCADdy;

namespace CADdyAddIn
{
    /// <summary>
    /// AutoDual generates a class interface, so script can call these methods by name through late
    /// binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class CADdyScriptingAPI
    {
        /// <summary>
        /// The form that owns this object; it receives the hide and window-option calls.
        /// </summary>
        private WebView2BrowserForm webForm;

        public CADdyScriptingAPI(WebView2BrowserForm webForm)
        {
            this.webForm = webForm;
        }

        public void executeCommand(string s)
        {
            if (CADdy._eDebug) CADdy.UIManager.Information("executeCommand: " + s);
            CADdy.FrameManager.ExecuteCommand(s);
        }

        public void sendCommand(string s)
        {
            if (CADdy._eDebug) CADdy.UIManager.Information("sendCommand: " + s);
            CADdy.FrameManager.SendCommand(s);
        }

        public void hide()
        {
            if (CADdy._eDebug) CADdy.UIManager.Information("hide()");
            webForm.Hide();
        }

        public object getWindowOption(string name)
        {
            if (CADdy._eDebug) CADdy.UIManager.Information("getWindowOption: " + name);
            return webForm.getWindowOption(name);
        }

        public void setWindowOption(string name, object value)
        {
            if (CADdy._eDebug) CADdy.UIManager.Information("setWindowOption: " + name);
            webForm.setWindowOption(name, value);
        }

        public object getCADdyOption(string pool, string optionsName, string name)
        {
            // Only the option name is logged here, not the pool or options name.
            if (CADdy._eDebug) CADdy.UIManager.Information("getCADdyOption: " + name);
            // The found object is dynamic, so getValue is bound at run time. If no options object
            // matches, script gets null instead of an exception.
            dynamic o = WrapOptions.Find(pool, optionsName);
            if (o != null) return o.getValue(name);
            else return null;
        }

        public void setCADdyOption(string pool, string optionsName, string name, object value)
        {
            if (CADdy._eDebug) CADdy.UIManager.Information("setCADdyOption: " + name);
            // If no options object matches, the call silently does nothing.
            dynamic o = WrapOptions.Find(pool, optionsName);
            if (o != null) o.setValue(name, value);
        }
    }
}
