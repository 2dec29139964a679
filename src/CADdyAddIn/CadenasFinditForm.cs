/*
 * A WebView2 browser form for the 3DfindIT page that builds its native and managed script APIs
 * before navigating. It also owns two manual-reset wait handles, IsReady and HasTasks, which a
 * background task executor waits on before it runs script in the page. After each navigation
 * completes, the window title is set from a localized message.
 */
using System.Threading;
using System.Windows.Forms;
using XCADdy;

namespace CADdyAddIn
{
    public class CadenasFinditForm : WebView2BrowserForm
    {
        private ThreeDfindITAPI _api;
        private EventWaitHandle _isReady;
        private EventWaitHandle _hasTasks;

        /// <summary>
        /// The script object is kept in the inherited _scriptingAPI field, so it is cast back to
        /// its concrete type here.
        /// </summary>
        public ThreeDfindITNativeAPI NativeAPI { get { return (ThreeDfindITNativeAPI)_scriptingAPI; } }
        public ThreeDfindITAPI API { get { return _api; } }
        public EventWaitHandle IsReady { get { return _isReady; } }
        public EventWaitHandle HasTasks { get { return _hasTasks; } }

        public CadenasFinditForm(string id, string urlOrFile, int width, int height)
            : base(id, urlOrFile, width, height, false)
        {
            // Both handles start unsignalled and are manual-reset. They stay signalled until
            // someone calls Reset.
            _isReady = new EventWaitHandle(false, EventResetMode.ManualReset);
            _hasTasks = new EventWaitHandle(false, EventResetMode.ManualReset);

            // The API objects and the script name are assigned before StartNavigation, so they are
            // already in place when navigation begins.
            _scriptingAPI = new ThreeDfindITNativeAPI(this);
            _scriptingAPIName = "ThreeDfinditNativeAPI";
            _api = new ThreeDfindITAPI(this);
            StartNavigation();
        }

        protected override void webBrowser_DocumentCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            // -> Localization
            Text = CADdy.FrameManager.GetMessage("cadenasFindit", "browserWindowTitle");
            // <- Localization
        }
    }
}
