using System;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The Edge (WebView2) browser. Its engine is not part of this build, so it is never supported
    /// and FixWebBrowserControllerSingleton.CreateBrowser falls back to InternerExplorerBrowser.
    /// </summary>
    public class EdgeBrowser : InternerExplorerBrowser
    {
        public static bool IsSupported => false;

        public EdgeBrowser(WebBrowserTag tag) : base(tag)
        {
            throw new NotSupportedException("Przeglądarka Microsoft Edge (WebView2) nie jest dostępna.");
        }
    }
}
