namespace VELVENEX.Editor.Word.Forms
{
    partial class MagicSettings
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateTemplates = new System.Windows.Forms.GalleryItemButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl1.Location = new System.Drawing.Point(681, 1);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(7, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "X";
            this.labelControl1.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(304, 129);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Zamknij";
            // 
            // btnUpdateTemplates
            // 
            this.btnUpdateTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateTemplates.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdateTemplates.DescriptionText = "Aktualizuje listę szblonów wbudowanych oraz szablonów użytkownika programu Legislator Magic.";
            this.btnUpdateTemplates.HeaderText = "Aktualizuj listę szablonów";
            this.btnUpdateTemplates.Image = global::VELVENEX.Editor.Word.Properties.Resources.RefreshTemplates;
            this.btnUpdateTemplates.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Default;
            this.btnUpdateTemplates.Location = new System.Drawing.Point(12, 12);
            this.btnUpdateTemplates.Name = "btnUpdateTemplates";
            this.btnUpdateTemplates.ShowSimpleText = false;
            this.btnUpdateTemplates.Size = new System.Drawing.Size(367, 62);
            this.btnUpdateTemplates.TabIndex = 11;
            this.btnUpdateTemplates.Click += new System.EventHandler(this.btnUpdateTemplates_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl2.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 119);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(367, 7);
            this.labelControl2.TabIndex = 12;
            // 
            // MagicSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(391, 164);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnUpdateTemplates);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MagicSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.GalleryItemButton btnUpdateTemplates;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
