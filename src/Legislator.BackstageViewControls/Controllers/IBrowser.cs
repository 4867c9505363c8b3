/*
 * Abstraction over an embedded web browser that reuses the WinForms WebBrowser event types. It
 * reports navigation state and page details, signals readiness through IsReady and BrowserIsReady,
 * and offers navigation, refresh, stop, script invocation and loading HTML from a string.
 */
using System;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IBrowser
    {
        event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        event WebBrowserNavigatingEventHandler Navigating;
        event WebBrowserNavigatedEventHandler Navigated;
        event EventHandler StatusTextChanged;
        /// <summary>
        /// New-window requests reuse the navigating signature, so handlers get the target Url and
        /// can set Cancel.
        /// </summary>
        event WebBrowserNavigatingEventHandler NewWindowRequested;
        event EventHandler BrowserIsReady;

        bool CanGoBack { get; }
        bool CanGoForward { get; }
        string DocumentTitle { get; }
        string StatusText { get; }
        bool AllowNavigation { get; set; }
        Uri Url { get; }
        WebBrowserTag Tag { get; }
        bool IsReady { get; }

        void Navigate(string url);
        void RefeshPage();
        bool GoForward();
        bool GoBack();
        void Stop();


        void InvokeScript(string scriptName);

        void NavigateToString(string text);
    }
}
