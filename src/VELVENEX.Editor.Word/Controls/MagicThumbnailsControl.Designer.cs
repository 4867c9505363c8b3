namespace VELVENEX.Editor.Word.Controls
{
  partial class MagicThumbnailsControl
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
      this.lblShortDescription = new DevExpress.XtraEditors.LabelControl();
      this.lblName = new DevExpress.XtraEditors.LabelControl();
      this.panelBottom = new System.Windows.Forms.Panel();
      this.panelThumb = new Solmeren.WindowsForms.ControlLibrary.Controls.ShadowPanel();
      this.imgFav = new System.Windows.Forms.PictureBox();
      this.panelBottom.SuspendLayout();
      this.panelThumb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgFav)).BeginInit();
      this.SuspendLayout();
      // 
      // lblShortDescription
      // 
      this.lblShortDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lblShortDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.lblShortDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblShortDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblShortDescription.Location = new System.Drawing.Point(0, 18);
      this.lblShortDescription.Name = "lblShortDescription";
      this.lblShortDescription.Size = new System.Drawing.Size(170, 42);
      this.lblShortDescription.TabIndex = 6;
      this.lblShortDescription.Text = "labelControl1";
      this.lblShortDescription.MouseEnter += new System.EventHandler(this.MagicThumbnailsControl_MouseEnter);
      this.lblShortDescription.MouseLeave += new System.EventHandler(this.MagicThumbnailsControl_MouseLeave);
      this.lblShortDescription.MouseHover += new System.EventHandler(this.MagicThumbnailsControl_MouseHover);
      this.lblShortDescription.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MagicThumbnailsControl_MouseMove);
      // 
      // lblName
      // 
      this.lblName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblName.Location = new System.Drawing.Point(0, 0);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(170, 18);
      this.lblName.TabIndex = 5;
      this.lblName.Text = "labelControl1";
      this.lblName.MouseEnter += new System.EventHandler(this.MagicThumbnailsControl_MouseEnter);
      this.lblName.MouseLeave += new System.EventHandler(this.MagicThumbnailsControl_MouseLeave);
      this.lblName.MouseHover += new System.EventHandler(this.MagicThumbnailsControl_MouseHover);
      this.lblName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MagicThumbnailsControl_MouseMove);
      // 
      // panelBottom
      // 
      this.panelBottom.Controls.Add(this.lblShortDescription);
      this.panelBottom.Controls.Add(this.lblName);
      this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelBottom.Location = new System.Drawing.Point(5, 230);
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Size = new System.Drawing.Size(170, 60);
      this.panelBottom.TabIndex = 9;
      // 
      // panelThumb
      // 
      this.panelThumb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.panelThumb.Controls.Add(this.imgFav);
      this.panelThumb.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelThumb.Image = null;
      this.panelThumb.Location = new System.Drawing.Point(5, 5);
      this.panelThumb.Name = "panelThumb";
      this.panelThumb.PanelColor = System.Drawing.Color.White;
      this.panelThumb.Size = new System.Drawing.Size(170, 225);
      this.panelThumb.TabIndex = 10;
      this.panelThumb.MouseEnter += new System.EventHandler(this.MagicThumbnailsControl_MouseEnter);
      this.panelThumb.MouseLeave += new System.EventHandler(this.MagicThumbnailsControl_MouseLeave);
      this.panelThumb.MouseHover += new System.EventHandler(this.MagicThumbnailsControl_MouseHover);
      this.panelThumb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MagicThumbnailsControl_MouseMove);
      // 
      // imgFav
      // 
      this.imgFav.BackColor = System.Drawing.Color.White;
      this.imgFav.Image = global::VELVENEX.Editor.Word.Properties.Resources.MagicIcon16;
      this.imgFav.Location = new System.Drawing.Point(140, 193);
      this.imgFav.Name = "imgFav";
      this.imgFav.Size = new System.Drawing.Size(15, 16);
      this.imgFav.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.imgFav.TabIndex = 0;
      this.imgFav.TabStop = false;
      this.imgFav.Visible = false;
      // 
      // MagicThumbnailsControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelThumb);
      this.Controls.Add(this.panelBottom);
      this.Margin = new System.Windows.Forms.Padding(5);
      this.Name = "MagicThumbnailsControl";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.Size = new System.Drawing.Size(180, 295);
      this.MouseEnter += new System.EventHandler(this.MagicThumbnailsControl_MouseEnter);
      this.MouseLeave += new System.EventHandler(this.MagicThumbnailsControl_MouseLeave);
      this.MouseHover += new System.EventHandler(this.MagicThumbnailsControl_MouseHover);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MagicThumbnailsControl_MouseMove);
      this.panelBottom.ResumeLayout(false);
      this.panelThumb.ResumeLayout(false);
      this.panelThumb.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgFav)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.LabelControl lblShortDescription;
    private DevExpress.XtraEditors.LabelControl lblName;
    private System.Windows.Forms.Panel panelBottom;
    private Solmeren.WindowsForms.ControlLibrary.Controls.ShadowPanel panelThumb;
    private System.Windows.Forms.PictureBox imgFav;
  }
}
