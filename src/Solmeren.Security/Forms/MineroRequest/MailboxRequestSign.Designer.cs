namespace Solmeren.Security.Forms.MineroRequest
{
    partial class MailboxRequestSign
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
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(454, 162);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "OK";
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Location = new System.Drawing.Point(217, 70);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(303, 82);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "Wykonuj kolejne polecenia procesu podpisywania dokumentu.";
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHeader.Location = new System.Drawing.Point(216, 34);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(256, 23);
            this.lblHeader.TabIndex = 5;
            this.lblHeader.Text = "Podpisywanie dokumentu";
            // 
            // MailboxRequestSign
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.None;
            this.BackgroundImageStore = global::Solmeren.Security.Forms.Properties.Resources.MagicIconOrange256;
            this.ClientSize = new System.Drawing.Size(541, 197);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnClose);
            this.Name = "MailboxRequestSign";
            this.ShowIcon = false;
            this.Text = "MINERO (x86) -  Podpisywanie wniosku";
            this.Activated += new System.EventHandler(this.MailboxRequestSign_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblHeader;
    }
}
