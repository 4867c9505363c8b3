/*
 * Runs a splash window on a background worker and feeds it settings through shared static fields.
 * Each setter stores a value and calls Show. Show starts the worker only if it is idle, then pumps
 * the message queue once. The worker creates the window and loops pumping messages. Once
 * IsActivated is true, each pass pushes progress, theme, message, logo and version text into the
 * window and copies the composed version text back into ApplicationFullType. Hide requests
 * cancellation, and the loop closes the window on its next pass.
 */
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace Solmeren.WindowsForms.Splash
{
    internal static class ApplicationStartsFormController
    {
        private static BackgroundWorker ProgressThread = null;
        private static int ProgressValue = 0;
        private static string MessageText = string.Empty;
        private static MetroSplashTheme Theme = MetroSplashTheme.Gray;
        private static LogoColorType ColorType = LogoColorType.Orginal;
        private static string ApplicationType = string.Empty;
        private static bool ApplicationType_AddYear = false;
        private static bool ApplicationType_AddVersionInfo = false;

        public static string ApplicationFullType { get; private set; }

        public static bool IsActivated { get; set; } = false;

        public static IntPtr Handle { get; set; }

        public static Icon CustomIcon { get; private set; }

        static ApplicationStartsFormController()
        {

            // WorkerSupportsCancellation must be true, otherwise the CancelAsync call in Hide
            // throws InvalidOperationException.
            ProgressThread = new BackgroundWorker()
            {
                WorkerSupportsCancellation = true
            };

            ProgressThread.DoWork += ProgressThread_DoWork;
        }

        public static void Show()
        {
            // RunWorkerAsync throws while the worker is running, so repeated setter calls start
            // the window only once. Later calls just leave new field values for the running loop
            // to pick up.
            if (!ProgressThread.IsBusy)
            {
                ProgressThread.RunWorkerAsync();
            }
            try
            {
                // Exceptions from pumping messages are swallowed here, so a settings call does not
                // fail its caller.
                Application.DoEvents();
            }
            catch { }
        }

        public static void SetTheme(MetroSplashTheme theme)
        {
            Theme = theme;
            Show();
        }

        public static void SetMessageText(string text)
        {
            MessageText = text;
            Show();
        }

        public static void ShowProgress(int value)
        {
            ProgressValue = value;
            Show();
        }

        public static void SetProgramLogo(LogoColorType colorType, Icon icon = null)
        {
            ColorType = colorType;
            CustomIcon = icon;
            Show();
        }

        public static void SetProgramVersion(string text, bool addYear, bool addVerInfo)
        {
            ApplicationType = text;
            ApplicationType_AddYear = addYear;
            ApplicationType_AddVersionInfo = addVerInfo;
            Show();
        }

        public static void Hide()
        {
            if (ProgressThread.IsBusy)
            {
                ProgressThread.CancelAsync();
            }
            try
            {
                Application.DoEvents();
            }
            catch { }
        }

        public static bool IsBusy()
        {
            return (ProgressThread.IsNotNull() && ProgressThread.IsBusy);
        }

        private static void ProgressThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            ApplicationStartsForm form = new ApplicationStartsForm();
            form.Activated += form.OnActivated;
            form.Load += form.OnLoad;
            form.Show();

            // The form was created on this thread, so its messages are pumped here. Cancellation
            // is the loop's only way out.
            while (true)
            {
                Application.DoEvents();

                if (worker.CancellationPending)
                {
                    form.Close();
                    form = null;
                    e.Cancel = true;
                    return;
                }

                // Nothing is pushed until IsActivated becomes true, so values set earlier appear
                // on the first activated pass.
                if (IsActivated)
                {
                    // A value of 0 selects ShowOffice2013Progress. Any other value, e.g. 40, calls
                    // ShowStandardProgress(40).
                    if (ProgressValue == 0)
                        form.ShowOffice2013Progress();
                    else
                        form.ShowStandardProgress(ProgressValue);

                    form.SetTheme(Theme);
                    form.SetMessageText(MessageText);
                    form.SetProgramLogo(ColorType, CustomIcon);
                    // ApplicationFullType is written only here, so it keeps its old value until an
                    // activated pass has run after SetProgramVersion.
                    ApplicationFullType = form.SetProgramVersion(ApplicationType, ApplicationType_AddYear, ApplicationType_AddVersionInfo);

                    // Sleeping 50 ms between refreshes limits updates to roughly 20 per second.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
            }
        }
    }
}
