namespace VELVENEX.Editor.Word.Forms
{
    partial class MagicMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.magicControl = new VELVENEX.Editor.Word.Controls.MagicControl();
            this.SuspendLayout();
            // 
            // magicControl
            // 
            this.magicControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.magicControl.Location = new System.Drawing.Point(0, 0);
            this.magicControl.Name = "magicControl";
            this.magicControl.Size = new System.Drawing.Size(938, 517);
            this.magicControl.TabIndex = 0;
            // 
            // MagicMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 517);
            this.Controls.Add(this.magicControl);
            this.Name = "MagicMainForm";
            this.Text = "Magic";
            this.ResumeLayout(false);
        }

        private VELVENEX.Editor.Word.Controls.MagicControl magicControl;
    }
}
