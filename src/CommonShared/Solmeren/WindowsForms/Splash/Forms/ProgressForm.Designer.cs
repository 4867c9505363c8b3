namespace Solmeren.WindowsForms.Splash.Forms
{
  partial class ProgressForm
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Label lblMessageText;
    private System.Windows.Forms.Label lblHeaderText;
    private System.Windows.Forms.PictureBox img;
    private System.Windows.Forms.PictureBox btnClose;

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
      this.TopMost = true;
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.lblMessageText = new System.Windows.Forms.Label();
      this.lblHeaderText = new System.Windows.Forms.Label();
      this.img = new System.Windows.Forms.PictureBox();
      this.btnClose = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.img)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
      this.SuspendLayout();
      // 
      // progressBar
      // 
      this.progressBar.Location = new System.Drawing.Point(12, 99);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(332, 20);
      this.progressBar.TabIndex = 6;
      this.progressBar.Visible = false;
      // 
      // lblMessageText
      // 
      this.lblMessageText.Location = new System.Drawing.Point(12, 36);
      this.lblMessageText.Name = "lblMessageText";
      this.lblMessageText.Size = new System.Drawing.Size(335, 60);
      this.lblMessageText.TabIndex = 9;
      this.lblMessageText.Text = "...";
      // 
      // lblHeaderText
      // 
      this.lblHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblHeaderText.Location = new System.Drawing.Point(12, 9);
      this.lblHeaderText.Name = "lblHeaderText";
      this.lblHeaderText.Size = new System.Drawing.Size(327, 19);
      this.lblHeaderText.TabIndex = 8;
      // 
      // img
      // 
      this.img.Location = new System.Drawing.Point(12, 99);
      this.img.Name = "img";
      this.img.Size = new System.Drawing.Size(332, 20);
      this.img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.img.TabIndex = 7;
      this.img.TabStop = false;
      this.img.Visible = false;
      // 
      // btnClose
      // 
      this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnClose.Image = global::Solmeren.WindowsForms.Splash.Properties.Resources.Close7;
      this.btnClose.Location = new System.Drawing.Point(339, 4);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(16, 16);
      this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.btnClose.TabIndex = 10;
      this.btnClose.TabStop = false;
      this.btnClose.Visible = false;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // ProgressForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(359, 128);
      this.ControlBox = false;
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.lblMessageText);
      this.Controls.Add(this.lblHeaderText);
      this.Controls.Add(this.img);
      this.Controls.Add(this.progressBar);
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProgressForm";
      this.Opacity = 0.98D;
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.TopMost = true;
      ((System.ComponentModel.ISupportInitialize)(this.img)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
