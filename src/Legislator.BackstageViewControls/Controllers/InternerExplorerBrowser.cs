/*
 * Wraps the WinForms WebBrowser as an IBrowser. The constructor stores the tag, forwards
 * new-window requests so a listener can cancel them, and raises a readiness signal on the first
 * completed document.
 */
using System;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The embedded browser on the system's WebBrowser control; it opens its tag's address once
    /// it is created.
    /// </summary>
    public class InternerExplorerBrowser : WebBrowser, IBrowser
    {
        public InternerExplorerBrowser(WebBrowserTag tag)
        {
            Tag = tag;
            Dock = DockStyle.Fill;
            ScriptErrorsSuppressed = true;
            NewWindow += (sender, e) =>
            {
                // StatusText holds the address under the pointer when a new window is asked for;
                // an empty one becomes about:blank so the Uri gets a value.
                var args = new WebBrowserNavigatingEventArgs(new Uri(StatusText.IsNotNullOrEmpty() ? StatusText : "about:blank", UriKind.RelativeOrAbsolute), null);
                NewWindowRequested?.Invoke(this, args);
                // Copying Cancel back lets a NewWindowRequested handler stop the separate window.
                e.Cancel = args.Cancel;
            };
            DocumentCompleted += (sender, e) =>
            {
                // IsReady makes BrowserIsReady fire once, on the first completed document, not on
                // later frames or navigations.
                if (!IsReady)
                {
                    IsReady = true;
                    BrowserIsReady?.Invoke(this, EventArgs.Empty);
                }
            };
            if (tag.Url.IsNotNullOrEmpty())
            {
                Navigate(tag.Url);
            }
        }

        public event WebBrowserNavigatingEventHandler NewWindowRequested;
        public event EventHandler BrowserIsReady;

        public new WebBrowserTag Tag
        {
            get => base.Tag as WebBrowserTag;
            private set => base.Tag = value;
        }

        public bool IsReady { get; private set; }

        public void RefeshPage() => Refresh();

        public void InvokeScript(string scriptName) => Document?.InvokeScript(scriptName);

        public void NavigateToString(string text) => DocumentText = text;
    }
}
