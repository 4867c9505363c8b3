namespace VELVENEX.Editor.Word.Controls
{
  partial class MagicThumbnailsViewControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
      this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.scrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
      this.scrollPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // flowLayoutPanel
      // 
      this.flowLayoutPanel.AutoSize = true;
      this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.flowLayoutPanel.MinimumSize = new System.Drawing.Size(10, 10);
      this.flowLayoutPanel.Name = "flowLayoutPanel";
      this.flowLayoutPanel.Size = new System.Drawing.Size(787, 10);
      this.flowLayoutPanel.TabIndex = 0;
      // 
      // scrollPanel
      // 
      this.scrollPanel.AllowTouchScroll = true;
      this.scrollPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.scrollPanel.Appearance.Options.UseBackColor = true;
      this.scrollPanel.Controls.Add(this.flowLayoutPanel);
      this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.scrollPanel.Location = new System.Drawing.Point(0, 0);
      this.scrollPanel.Name = "scrollPanel";
      this.scrollPanel.Size = new System.Drawing.Size(787, 436);
      this.scrollPanel.TabIndex = 0;
      // 
      // MagicThumbnailsViewControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.scrollPanel);
      this.Name = "MagicThumbnailsViewControl";
      this.Size = new System.Drawing.Size(787, 436);
      this.scrollPanel.ResumeLayout(false);
      this.scrollPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
    private DevExpress.XtraEditors.XtraScrollableControl scrollPanel;
  }
}
