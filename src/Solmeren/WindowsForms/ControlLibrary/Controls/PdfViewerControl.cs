/*
 * Shows a PDF in a WebBrowser that is created on the first Navigate and docked to fill the
 * control. RemoveViewer and Close dispose that browser, and the next Navigate builds a new one.
 * Navigate clears Error before it starts, so after each call Error holds only that call's
 * exception, or null.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
    /// <summary>
    /// Podgląd PDF w przeglądarce (WebBrowser) wypełniającej kontrolkę. Błąd otwarcia trafia do Error
    /// zamiast wyjątku.
    /// </summary>
    public class PdfViewerControl : UserControl, IPdfViewer
    {
        private WebBrowser browser;

        public string Dir { get; private set; }

        public int AppletWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        public int AppletHeight
        {
            get { return Height; }
            set { Height = value; }
        }

        public Exception Error { get; private set; }

        public void Navigate(string url)
        {
            try
            {
                Error = null;
                // Dir is set only when url names an existing file; a web address or a missing path
                // leaves it null.
                Dir = File.Exists(url) ? Path.GetDirectoryName(url) : null;
                if (browser == null)
                {
                    browser = new WebBrowser { Dock = DockStyle.Fill };
                    Controls.Add(browser);
                }
                browser.Navigate(url);
            }
            catch (Exception ex)
            {
                Error = ex;
            }
        }

        public void RemoveViewer()
        {
            if (browser != null)
            {
                Controls.Remove(browser);
                browser.Dispose();
                // Setting the field to null lets Navigate create a new browser and makes a second
                // RemoveViewer do nothing.
                browser = null;
            }
        }

        public void Close()
        {
            RemoveViewer();
        }

        public Control GetSelfControl()
        {
            return this;
        }
    }
}
