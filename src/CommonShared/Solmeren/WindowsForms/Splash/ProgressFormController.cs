/*
 * Drives the wait window on a BackgroundWorker and keeps its settings in static fields that the
 * worker copies to the window. The Show overloads store a value and make sure the worker runs,
 * first waiting out a worker that is still closing a previous window. The worker builds the
 * window, shows it topmost and loops until cancelled. While IsActivated is true, each pass pushes
 * progress, header, message, background, position and cancel-button state, activating the window
 * on the first such pass. Show(Color) and SetCancelButtonVisibility only store their value and do
 * not start the worker.
 */
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Extensions;
using Solmeren.WindowsForms.Splash.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Solmeren.WindowsForms.Splash
{
    internal static class ProgressFormController
    {
        private static BackgroundWorker ProgressThread = null;
        /// <summary>
        /// The header defaults to the product name, replaced by a fixed title when that name
        /// contains "Office".
        /// </summary>
        private static string HeaderText = Application.ProductName.Contains("Office") ? "Legislator Magic" : Application.ProductName;
        private static string MessageText = "Proszę czekać…";
        private static WaitFormPosition Position = WaitFormPosition.Center;
        private static Color BackgroundColor = "E3E3E3".FromHex();
        private static int ProgressValue = 0;
        private static bool CancelButtonVisibility = false;
        /// <summary>
        /// FirstActivated is never reset, so only the first activated pass in the process calls
        /// Activate.
        /// </summary>
        private static bool FirstActivated = false;

        public static bool IsActivated { get; set; } = false;

        public static string CurrentMessageText
        {
            get { return MessageText; }
        }

        static ProgressFormController()
        {
            CreateWorker();
        }

        private static void CreateWorker()
        {
            // Creating the worker lazily keeps a single worker with a single DoWork subscription.
            // A second subscription would run the loop twice per start.
            if (ProgressThread.IsNull())
            {
                ProgressThread = new BackgroundWorker()
                {
                    WorkerSupportsCancellation = true
                };

                ProgressThread.DoWork += ProgressThread_DoWork;
            }
        }

        public static void Show()
        {
            CreateWorker();

            // A window that is still closing is allowed to finish before a new one starts.
            while (ProgressThread.IsBusy && ProgressThread.CancellationPending)
            {
                Application.DoEvents();
            }

            // Once a cancelled worker has finished, IsBusy is false and a fresh run opens a new
            // window. If a worker is already running, its loop simply reads the new field values.
            if (!ProgressThread.IsBusy)
            {
                ProgressThread.RunWorkerAsync();
            }

            Application.DoEvents();
        }

        public static void Show(string messageText)
        {
            MessageText = messageText;
            Show();
        }

        public static void Show(string headerText, string messageText)
        {
            MessageText = messageText;
            HeaderText = headerText;
            Show();
        }

        public static void Show(int percentagleValue)
        {
            ProgressValue = percentagleValue;
            Show();
        }

        public static void Show(WaitFormPosition position)
        {
            Position = position;
            Show();
        }

        public static void Show(Color backgroundColor)
        {
            // Only stores the colour. It appears on the next activated pass of a running worker.
            BackgroundColor = backgroundColor;
        }

        public static void SetCancelButtonVisibility(bool visible)
        {
            CancelButtonVisibility = visible;
        }

        public static void Hide()
        {
            if (ProgressThread.IsNotNull() && ProgressThread.IsBusy)
            {
                ProgressThread.CancelAsync();
                Application.DoEvents();
            }
        }

        public static bool IsBusy()
        {
            return (ProgressThread.IsNotNull() && ProgressThread.IsBusy);
        }

        private static void ProgressThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (worker.IsNotNull())
            {
                ProgressForm form = new ProgressForm();
                form.Activated += form.OnActivated;
                form.Load += form.OnLoad;

                // SafeInvoke marshals only when InvokeRequired. The form was just created on this
                // worker thread, so the action runs directly here.
                form.SafeInvoke(f =>
                {
                    f.SetPosition(Position);

                    f.TopMost = true;

                    f.Show();

                    f.Activate();
                });

                // e.Cancel is set only in the cancellation branch, which is therefore the loop's
                // only exit.
                while (!e.Cancel)
                {
                    form.SafeInvoke(f =>
                    {
                        Application.DoEvents();
                    });

                    if (worker.CancellationPending)
                    {
                        // Errors while closing are ignored, so the worker still ends and IsBusy
                        // turns false for the wait loop in WaitForm.Hide.
                        try
                        {
                            form.SafeInvoke(f =>
                            {
                                f.Close();
                            });
                        }
                        catch
                        { }

                        form = null;
                        e.Cancel = true;
                    }
                    else
                    {
                        if (IsActivated)
                        {
                            form.SafeInvoke(f =>
                            {
                                // A value of 0 selects ShowOffice2013Progress. Any other value,
                                // e.g. 75, goes to ShowStandardProgress(75).
                                if (ProgressValue == 0)
                                    f.ShowOffice2013Progress();
                                else
                                    f.ShowStandardProgress(ProgressValue);

                                f.SetHeaderText(HeaderText);
                                f.SetMessageText(MessageText);
                                f.SetBackground(BackgroundColor);

                                // Position is reapplied only when the stored value differs from
                                // the form's CurrentPosition, not on every pass.
                                if (f.CurrentPosition != Position)
                                {
                                    f.SetPosition(Position);
                                }

                                f.SetCancelButtonVisibility(CancelButtonVisibility);

                                if (!FirstActivated)
                                {
                                    FirstActivated = true;

                                    f.Activate();
                                }
                            });
                        }
                    }
                }
            }
        }
    }
}
