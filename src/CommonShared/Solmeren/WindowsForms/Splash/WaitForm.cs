/*
 * Public facade for the wait window that forwards to ProgressFormController and raises events
 * around showing and hiding. Every operation first checks IsDisabled, which reads a SplashDisabled
 * attribute from a configuration file once and caches the result. When disabled, operations do
 * nothing and IsVisible returns false. Show and Hide note the visibility beforehand, so
 * VisibleChanged fires only on an actual change, while WaitFormShow and WaitFormHide fire on every
 * call.
 */
using Solmeren.WindowsForms.Splash.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.Splash
{
    public static class WaitForm
    {
        public static event EventHandler VisibleChanged = null;

        public static event EventHandler WaitFormShow = null;

        public static event EventHandler WaitFormHide = null;

        public static event EventHandler ClientAbortButtonClick = null;

        /// <summary>
        /// Set to true only by OnClientAbortButtonClick and reset to false by each Show, Hide and
        /// setter call, so callers must read it before making the next such call.
        /// </summary>
        public static bool ClientAbortButtonClicked { get; internal set; } = false;

        public static void Show()
        {            
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                var waitFormOldIsVisible = IsVisible();

                Solmeren.WindowsForms.Splash.ProgressFormController.Show();

                // VisibleChanged receives a boxed bool as its sender: true here, false in Hide.
                if (!waitFormOldIsVisible && VisibleChanged != null)                
                    VisibleChanged.Invoke(true, EventArgs.Empty);

                if (WaitFormShow != null)
                    WaitFormShow.Invoke(null, EventArgs.Empty);
            }            
        }

        public static void Show(string messageText)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                var waitFormOldIsVisible = IsVisible();

                Solmeren.WindowsForms.Splash.ProgressFormController.Show(messageText);

                if (!waitFormOldIsVisible && VisibleChanged != null)
                    VisibleChanged.Invoke(true, EventArgs.Empty);

                if (WaitFormShow != null)
                    WaitFormShow.Invoke(null, EventArgs.Empty);
            }            
        }

        public static void Show(string headerText, string messageText)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                var waitFormOldIsVisible = IsVisible();

                Solmeren.WindowsForms.Splash.ProgressFormController.Show(headerText, messageText);

                if (!waitFormOldIsVisible && VisibleChanged != null)
                    VisibleChanged.Invoke(true, EventArgs.Empty);

                if (WaitFormShow != null)
                    WaitFormShow.Invoke(null, EventArgs.Empty);
            }            
        }

        public static void Show(string headerText, string messageText, WaitFormPosition position)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                var waitFormOldIsVisible = IsVisible();

                // The position is stored and the worker started before the header and message are
                // set. The second call also ends in Show, so the running worker picks up all three
                // values.
                Solmeren.WindowsForms.Splash.ProgressFormController.Show(position);
                Solmeren.WindowsForms.Splash.ProgressFormController.Show(headerText, messageText);

                if (!waitFormOldIsVisible && VisibleChanged != null)
                    VisibleChanged.Invoke(true, EventArgs.Empty);

                if (WaitFormShow != null)
                    WaitFormShow.Invoke(null, EventArgs.Empty);
            }            
        }

        public static void Hide()
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                var waitFormOldIsVisible = IsVisible();

                Solmeren.WindowsForms.Splash.ProgressFormController.Hide();

                DateTime time = DateTime.Now;

                // Waits up to about 5 seconds for the worker to finish closing the window, pumping
                // messages meanwhile. After that it stops waiting and raises the events even if
                // the worker is still busy.
                while (Solmeren.WindowsForms.Splash.ProgressFormController.IsBusy())
                {
                    Application.DoEvents();

                    if (time.AddSeconds(5) < DateTime.Now)
                        break;
                }

                if (waitFormOldIsVisible && VisibleChanged != null)
                    VisibleChanged.Invoke(false, EventArgs.Empty);

                // WaitFormHide is raised on every Hide while not disabled, even if nothing was
                // shown.
                if (WaitFormHide != null)
                    WaitFormHide.Invoke(false, EventArgs.Empty);
            }            
        }

        public static bool IsVisible()
        {
            return (!IsDisabled() && Solmeren.WindowsForms.Splash.ProgressFormController.IsBusy());
        }

        public static void SetPosition(WaitFormPosition position)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                Solmeren.WindowsForms.Splash.ProgressFormController.Show(position);
            }            
        }

        public static void SetProgress(int value, int max)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                // A max of 0 or less is ignored, which avoids division by zero. Example: value 3
                // with max 8 gives 300 / 8 = 37 by integer division. Multiplying by 100 first
                // overflows int for values above about 21 million.
                if (max > 0)
                {
                    int percentageValue = value * 100 / max;
                    SetProgress(percentageValue);
                }
            }
        }

        public static void SetProgress(int percentagleValue)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                Solmeren.WindowsForms.Splash.ProgressFormController.Show(percentagleValue);

                // Here WaitFormShow receives the boxed percentage as its sender, while the Show
                // overloads pass null.
                if (WaitFormShow != null)
                    WaitFormShow.Invoke(percentagleValue, EventArgs.Empty);
            }            
        }

        public static void SetColors(Color backgroundColor)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                // Only stores the colour and does not start the worker.
                Solmeren.WindowsForms.Splash.ProgressFormController.Show(backgroundColor);
            }            
        }

        public static void SetCancelButtonVisibility(bool visible)
        {
            if (!IsDisabled())
            {
                ClientAbortButtonClicked = false;
                Solmeren.WindowsForms.Splash.ProgressFormController.SetCancelButtonVisibility(visible);
            }            
        }

        internal static void OnClientAbortButtonClick()
        {
            // Without a ClientAbortButtonClick subscriber nothing happens: the flag stays false
            // and the window stays open.
            if (!IsDisabled())
                if (ClientAbortButtonClick != null)
                {
                    ClientAbortButtonClicked = true;
                    Solmeren.WindowsForms.Splash.ProgressFormController.Hide();
                    // The current message text is passed as the sender.
                    ClientAbortButtonClick.Invoke(Solmeren.WindowsForms.Splash.ProgressFormController.CurrentMessageText, EventArgs.Empty);
                }
        }

        /// <summary>
        /// null means the configuration has not been read yet. Once set, the value holds for the
        /// rest of the process.
        /// </summary>
        private static bool ? m_IsDisabled = null;

        public static bool IsDisabled()
        {
            if (m_IsDisabled.HasValue)
                return m_IsDisabled.Value;

            try
            {
                var ChooseConfigurationFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\ChooseConfigurationFile.xml");
                var DefaultConfigurationFile = "Legislator.Data.conf";

                // If the chooser file exists and its text is not blank, only the file-name part is
                // used. For example, a\b\custom.conf gives custom.conf, which is then looked up in
                // the same folder.
                if (System.IO.File.Exists(ChooseConfigurationFile))
                {
                    var elem = System.Xml.Linq.XElement.Load(ChooseConfigurationFile);

                    if (!string.IsNullOrEmpty(elem.Value.Trim()))
                    {
                        DefaultConfigurationFile = System.IO.Path.GetFileName(elem.Value.Trim());
                    }
                }

                var confFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\" + DefaultConfigurationFile);
                if (System.IO.File.Exists(confFile))
                {
                    var xml = System.Xml.Linq.XElement.Load(confFile);
                    
                    // A missing SplashDisabled attribute or a non-boolean value throws, and the
                    // catch then treats the splash as enabled.
                    m_IsDisabled = Convert.ToBoolean(xml.Attribute("SplashDisabled").Value);
                }
                else
                    m_IsDisabled = false;
            }
            catch
            {
                // Any failure, including unreadable XML, caches false, which keeps the window
                // enabled.
                m_IsDisabled = false;
            }

            return m_IsDisabled.Value;
        }
    }
}
