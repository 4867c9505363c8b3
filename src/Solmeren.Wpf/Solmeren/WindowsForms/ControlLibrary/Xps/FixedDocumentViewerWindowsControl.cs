using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration; // Reference to WindowsFormsIntegration assembly is needed
using Solmeren.Wpf.ControlLibrary.Xps; // Reference to SOLMEREN.Wpf.ControlLibrary.Xps needed

namespace Solmeren.WindowsForms.ControlLibrary.Xps
{
    public class FixedDocumentViewerWindowsControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        public event XpsLinkClickedEventHandler LinkClicked;

        public FixedDocumentViewerWindowsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call builds a fresh viewer and host.
        /// </summary>
        public void LoadFile(string filePath)
        {
            foreach (object c in this.Controls)
            {
                // Detach each old WPF viewer from its host before the hosts are removed.
                if (c is ElementHost) { (c as ElementHost).Child = null; }
            }

            // Removes every child control, not only hosts.
            this.Controls.Clear();

            var viewerWpf = new Solmeren.Wpf.ControlLibrary.Xps.FixedDocumentViewerControl();
            viewerWpf.LinkClicked += new XpsLinkClickedEventHandler(v_LinkClicked);

            var viewer = new ElementHost()
            {
                Dock = DockStyle.Fill,
                Child = viewerWpf
            };

            this.Controls.Add(viewer);
            // If loading fails, the control is left showing the new empty viewer, since the
            // previous one is already gone.
            viewerWpf.LoadFile(filePath);
        }

        void v_LinkClicked(object sender, LinkClickedArgs e)
        {
            // Passes on the WPF viewer as sender, not this control; with no subscribers the click
            // is dropped.
            if (LinkClicked != null) { LinkClicked(sender, e); }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FixedDocumentViewerWindowsControl";
            this.Size = new System.Drawing.Size(421, 374);

            this.ResumeLayout(false);
        }

        #endregion
    }
}
