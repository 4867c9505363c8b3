/*
 * Shows a borderless wait window driven by one static BackgroundWorker, so callers can start it,
 * change its texts and position, and stop it through static calls. ShowWaitForm stores header,
 * message and position in static fields and starts the worker if it is idle. Worker_DoWork then
 * creates or activates the shared form and polls those fields every 100 ms, applying them through
 * SafeInvoke. HideWaitForm requests cancellation and pumps messages until the worker stops, by
 * which time the loop has closed the form and cleared Instance. The IWaitFormService members only
 * forward to these static calls, so every instance drives the same window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Wait window hosted by a single static BackgroundWorker; all instances share one static
    /// state.
    /// </summary>
    public class WaitFormInternal : Form, IWaitFormService
    {
        /// <summary>
        /// Holds the one window. GetInstance or Worker_DoWork sets it, and Worker_DoWork resets it
        /// to null after closing, so each show after a hide builds a new form.
        /// </summary>
        private static WaitFormInternal Instance = null;
        private static BackgroundWorker Worker = null;
        /// <summary>
        /// These defaults are shown only if the worker runs before any text is given. ShowWaitForm
        /// overwrites all three before starting, and the loop rereads them on each pass, so they
        /// also carry updates into a running window.
        /// </summary>
        private static string HeaderText = System.Windows.Forms.Application.ProductName;
        private static string MessageText = "Proszę czekać ...";
        private static WaitFormPosition Position = WaitFormPosition.Center;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.PictureBox img;
        private System.Windows.Forms.Label lblMessageText;
        private System.Windows.Forms.Label lblHeaderText;
        private System.Windows.Forms.PictureBox pictureBox1;

        #region public methods

        public static bool ShowWaitForm(string headerText, string messageText, WaitFormPosition position)
        {
            // The return value is captured before starting: false means a window was already
            // running, and only its texts and position are updated.
            InitializeWorker();
            bool result = Worker.IsBusy;
            HeaderText = headerText;
            MessageText = messageText;
            Position = position;
            // Pumps messages so the UI catches up before the worker starts.
            System.Windows.Forms.Application.DoEvents();
            if (Worker.IsBusy == false)
            {
                // RunWorkerAsync throws InvalidOperationException on a busy worker, hence the
                // check. A second call while running only changes the fields the loop reads.
                Worker.RunWorkerAsync();
            }
            // For example, the first call returns true, and a second call made before HideWaitForm
            // returns false.
            return !result;
        }
        /// <summary>
        /// Blocks while pumping messages until the worker ends. The cancel request is repeated on
        /// every pass.
        /// </summary>
        public static bool HideWaitForm()
        {
            // Worker is null only if ShowWaitForm was never called. Otherwise true is returned
            // even when the worker was already idle, because the wait loop is then skipped.
            if (Worker != null)
            {
                Worker.CancelAsync();
                while (Worker.IsBusy == true)
                {
                    // The 100 ms sleep matches the worker loop's poll interval, so the loop sees
                    // the cancel request on one of its next passes.
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                    Worker.CancelAsync();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether the worker is running, not whether the form is actually shown.
        /// </summary>
        public static bool IsVisible()
        {
            if (Worker != null)
            {
                if (Worker.IsBusy)
                { return true; }
            }
            return false;
        }

        #endregion

        #region static methods

        /// <summary>
        /// The worker is created once and reused for every show and hide cycle.
        /// </summary>
        private static void InitializeWorker()
        {
            // Checked on every ShowWaitForm call, so the event handlers are attached only once.
            if (Worker == null)
            {                
                Worker = new BackgroundWorker();
                // Cancellation support must be on, or CancelAsync in HideWaitForm throws
                // InvalidOperationException.
                Worker.WorkerSupportsCancellation = true;
                Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            }
        }

        private static void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Lazily creates the shared instance; Worker_DoWork also sets and clears this same field.
        /// </summary>
        public static WaitFormInternal GetInstance()
        {
            // Unlike Worker_DoWork, this creates the form without showing it. A later worker run
            // then takes the activate branch for it instead of calling Show.
            if (Instance == null)
            { 
                Instance = new WaitFormInternal();                
            }            
            return Instance;            
        }

        /// <summary>
        /// Runs on a worker thread. Form calls go through SafeInvoke; the loop polls every 100 ms
        /// for new text and position.
        /// </summary>
        private static void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            // The sender is kept to read CancellationPending, the only signal that ends the loop.
            BackgroundWorker worker = (BackgroundWorker)sender;
            if (Instance == null)
            {
                Instance = new WaitFormInternal();
                Control.CheckForIllegalCrossThreadCalls = false;
                Control.CheckForIllegalCrossThreadCalls = true;
                Instance.SafeInvoke(x =>
                {
                    x.TopMost = true;
                    System.Windows.Forms.Application.DoEvents();
                    x.Show();
                    System.Windows.Forms.Application.DoEvents();
                    x.Update();
                    System.Windows.Forms.Application.DoEvents();
                    return;
                });
            }
            else
            {
                // A reused instance is only activated, not shown again.
                Instance.SafeInvoke(x => 
                {
                    x.Activate();
                    System.Windows.Forms.Application.DoEvents();
                    return;
                });
            }
            while (true)
            {
                System.Windows.Forms.Application.DoEvents();
                // On cancel, the form is closed and the field cleared so the next show creates a
                // new form.
                if (worker.CancellationPending == true)
                {
                    // e.Cancel marks this run as cancelled in the completion event arguments.
                    e.Cancel = true;
                    // When the form is already null or disposed, the loop just ends without trying
                    // to close it.
                    if ((Instance == null) || (Instance.IsDisposed == true))
                    { 
                        break;
                    }
                    Instance.SafeInvoke(x =>
                    {
                        x.Close();
                        System.Windows.Forms.Application.DoEvents();
                        return;
                    });
                    Instance = null;
                    return;
                }
                // Position is applied on every pass, so a change passed to ShowWaitForm takes
                // effect while the window is running.
                if (Position == WaitFormPosition.RightBottom)
                {
                    Instance.SafeInvoke(x => 
                    {
                        // For example, with a 1920x1040 working area and a 375x132 form, the
                        // location below is x = 1920 - 380 = 1540 and y = 1040 - 137 = 903.
                        x.StartPosition = FormStartPosition.Manual;
                        // The window is placed 5 px from the right and bottom edges of the primary
                        // screen's working area.
                        x.Location = new Point(
                            Screen.PrimaryScreen.WorkingArea.Width - (Instance.Width + 5),
                            Screen.PrimaryScreen.WorkingArea.Height - (Instance.Height + 5));
                    });
                }
                else if (Position == WaitFormPosition.Center)
                {
                    Instance.SafeInvoke(x =>
                    {
                        x.StartPosition = FormStartPosition.Manual;
                        // Integer division centres the form. With a 1920x1040 working area and the
                        // 375x132 designer size, x = 960 - 187 = 773 and y = 520 - 66 = 454.
                        x.Location = new Point(
                            Screen.PrimaryScreen.WorkingArea.Width / 2 - (x.Width / 2),
                            Screen.PrimaryScreen.WorkingArea.Height / 2 - (x.Height / 2));
                    });
                }
                Instance.lblHeaderText.SafeInvoke(x =>
                {                    
                    // Each label is updated only when its text has changed, which avoids redrawing
                    // it every 100 ms.
                    if (x.Text != HeaderText)
                    {
                        x.Text = HeaderText;
                        x.Update();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    return;
                });                
                Instance.lblMessageText.SafeInvoke(x =>                
                {
                    if (x.Text != MessageText)
                    {
                        x.Text = MessageText;
                        x.Update();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    return;
                });                
                System.Windows.Forms.Application.DoEvents();
                // This sleep sets the poll interval, so a new text or position passed to
                // ShowWaitForm appears within about 100 ms.
                Thread.Sleep(100);
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// The constructor is private, so forms come only from GetInstance or Worker_DoWork and are
        /// always stored in the shared Instance field.
        /// </summary>
        private WaitFormInternal()
        {
            InitializeComponent();
        }

        #endregion

        #region events

        /// <summary>
        /// The loader image is set only on first activation, so later activations keep the same
        /// image.
        /// </summary>
        private void WaitForm_Activated(object sender, EventArgs e)
        {
            if (this.img.Image == null)
            {
                this.img.Image = GALRIZO.BestiaPlugin.Properties.Resources.animated_loader;
            }
        }
        private void pnl_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1 px border inside the clip area; the -1 keeps the right and bottom edges
            // visible.
            e.Graphics.DrawRectangle(Pens.DimGray, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            base.OnPaint(e);
        }

        #endregion

        #region IWaitFormService implementatino
        /// <summary>
        /// Both interface members ignore this instance and act on the shared static window, so any
        /// instance controls the same one.
        /// </summary>
        public void ShowWaitFormWindow(string headerText, string messageText, WaitFormPosition position)
        {
            WaitFormInternal.ShowWaitForm(headerText, messageText, position);
        }

        public void HideWaitFormWindow()
        {
            WaitFormInternal.HideWaitForm();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel docks to fill the borderless client area, so its white background and the
        /// DimGray frame drawn in pnl_Paint show instead of the form's own BackColor. img stays
        /// empty until WaitForm_Activated sets the loader.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl = new System.Windows.Forms.Panel();
            this.lblMessageText = new System.Windows.Forms.Label();
            this.lblHeaderText = new System.Windows.Forms.Label();
            this.img = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.BackColor = System.Drawing.Color.White;
            this.pnl.Controls.Add(this.pictureBox1);
            this.pnl.Controls.Add(this.lblMessageText);
            this.pnl.Controls.Add(this.lblHeaderText);
            this.pnl.Controls.Add(this.img);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(375, 132);
            this.pnl.TabIndex = 0;
            this.pnl.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_Paint);
            // 
            // lblMessageText
            // 
            this.lblMessageText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessageText.BackColor = System.Drawing.Color.White;
            this.lblMessageText.ForeColor = System.Drawing.Color.Black;
            this.lblMessageText.Location = new System.Drawing.Point(12, 36);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Size = new System.Drawing.Size(351, 60);
            this.lblMessageText.TabIndex = 2;
            this.lblMessageText.Text = "...";
            // 
            // lblHeaderText
            // 
            this.lblHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHeaderText.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderText.Location = new System.Drawing.Point(12, 9);
            this.lblHeaderText.Name = "lblHeaderText";
            this.lblHeaderText.Size = new System.Drawing.Size(332, 19);
            this.lblHeaderText.TabIndex = 1;
            // 
            // img
            // 
            this.img.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.img.Location = new System.Drawing.Point(15, 100);
            this.img.Name = "img";
            this.img.Size = new System.Drawing.Size(347, 20);
            this.img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.img.TabIndex = 0;
            this.img.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Image = GALRIZO.BestiaPlugin.Properties.Resources.GALRIZO1;
            this.pictureBox1.Location = new System.Drawing.Point(272, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 17);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // WaitFormInternal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(114)))), ((int)(((byte)(24)))));
            this.ClientSize = new System.Drawing.Size(375, 132);
            this.ControlBox = false;
            this.Controls.Add(this.pnl);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitFormInternal";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wait Form";
            this.Activated += new System.EventHandler(this.WaitForm_Activated);
            this.pnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
