/*
 * Runs a presenter's work for a form off the UI thread and reports back on the form. Any thread
 * can call the message and progress methods, because each re-invokes itself on the form's thread
 * when InvokeRequired. RunAsyncOperation shows the wait cursor while the callback runs. When it
 * finishes, the form hides the progress line, logs and shows any exception, then raises
 * AsyncProcessCompleted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI.Forms
{
    /// <summary>
    /// The base of a form that a presenter drives (the mailbox request wizard): it shows the view's messages, runs
    /// its background operations (the callback on a worker thread, AsyncProcessCompleted back on the form's
    /// thread) and shows their progress text in a line at its foot.
    /// </summary>
    public class BaseForm : XtraForm, IBaseFormView, IBaseAsyncFormView
    {
        private readonly Label progress = new Label { Dock = DockStyle.Bottom, Height = 22, Visible = false, TextAlign = ContentAlignment.MiddleLeft };

        public BaseForm()
        {
            Controls.Add(progress);
        }

        /// <summary>
        /// Each form instance gets a new identifier when it is constructed.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        public event EventHandler<EventArgs> AsyncProcessCompleted;

        public event EventHandler<EventArgs<string>> AsyncProcessProgressChanged;

        protected override void OnLoad(EventArgs e)
        {
            // WinForms docks the rearmost control first, so sending the label back lets it claim
            // the bottom edge before other docked controls.
            progress.SendToBack();
            base.OnLoad(e);
        }

        /// <summary>True when the screen has more than 96 dots per inch.</summary>
        protected bool DpiScaling()
        {
            // 96 is the standard 100% DPI, so 150% scaling (144) returns true.
            using (Graphics graphics = CreateGraphics())
                return graphics.DpiX > 96;
        }

        public void ShowErrorMessage(string message)
        {
            if (InvokeRequired)
                Invoke(new Action<string>(ShowErrorMessage), message);
            else
                BetterDialog.ShowDialog(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInfoMessage(string message)
        {
            if (InvokeRequired)
                Invoke(new Action<string>(ShowInfoMessage), message);
            else
                BetterDialog.ShowDialog(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void OnAsyncProcessProgressChanged(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(OnAsyncProcessProgressChanged), text);
                // Without this return, the body would also run on the worker thread after the
                // marshalled call.
                return;
            }
            progress.Text = text;
            // Null or empty text hides the line, so passing "" clears the display.
            progress.Visible = !string.IsNullOrEmpty(text);
            AsyncProcessProgressChanged?.Invoke(this, new EventArgs<string>(text));
        }

        public void RunAsyncOperation(AsyncProcessDelegate callback)
        {
            var worker = new BackgroundWorker();
            UseWaitCursor = true;
            worker.DoWork += (s, e) => callback();
            worker.RunWorkerCompleted += (s, e) =>
            {
                UseWaitCursor = false;
                progress.Visible = false;
                worker.Dispose();
                // Error is set when the callback threw.
                if (e.Error != null)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, e.Error);
                    ShowErrorMessage(e.Error.Message);
                }
                // Raised even after an error, so listeners always learn the operation ended.
                AsyncProcessCompleted?.Invoke(this, EventArgs.Empty);
            };
            worker.RunWorkerAsync();
        }
    }
}
