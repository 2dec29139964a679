/*
 * Turns each call into a line of JavaScript aimed at window.ThreeDfinditAPI and hands it to one
 * JsTaskExecutor built from the form. Every string argument is escaped and then wrapped in single
 * quotes before it is sent.
 */
using System;

namespace CADdyAddIn
{
    /// <summary>
    /// This class merely serves as a singular interface of all functionalities of
    /// the 3dfindIT website that we rely on so we have a clear structure of WHAT we are even doing
    /// </summary>
    public class ThreeDfindITAPI
    {
        private JsTaskExecutor _executor;
        public ThreeDfindITAPI(CadenasFinditForm form)
        {
            _executor = new JsTaskExecutor(form);
        }

        /// <summary>
        /// The default priority is 50, and only SetProperty passes 0.
        /// </summary>
        private void RunJs(string script, int priority = 50)
        {
            _executor.Submit(script, priority);
        }

        /// <summary>
        /// Backslashes are doubled first so the backslashes added later are not doubled again, e.g.
        /// a'b becomes a\'b. Null or empty input is returned as it is, and interpolating null
        /// yields ''.
        /// </summary>
        private static string JsEscape(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            return value
                .Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028")
                .Replace("\u2029", "\\u2029");
        }

        public void LoadByMident(string mident)
        {
            RunJs($"window.ThreeDfinditAPI.loadByMident('{JsEscape(mident)}')");
        }

        public void SetProperty(string prop, string value)
        {
            RunJs($"window.ThreeDfinditAPI.setProperty('{JsEscape(prop)}', '{JsEscape(value)}')", 0);
        }

        public void StartGeoSearch(string filename)
        {
            RunJs($"window.ThreeDfinditAPI.startGeoSearch('{JsEscape(filename)}')");
        }

        public void SendGeoSearchChunkBase64(string chunk)
        {
            RunJs($"window.ThreeDfinditAPI.sendGeoSearchChunkBase64('{JsEscape(chunk)}')");
        }
        
        public void EndGeoSearchChunkBase64()
        {
            RunJs($"window.ThreeDfinditAPI.endGeoSearchChunkBase64()");
        }
        
        public void DoGeoSearch(bool openSearchResults)
        {
            // bool.ToString gives "True" or "False", so ToLower is needed to produce the
            // JavaScript literals true and false.
            RunJs($"window.ThreeDfinditAPI.doGeoSearch({openSearchResults.ToString().ToLower()})");
        }
    }
}
