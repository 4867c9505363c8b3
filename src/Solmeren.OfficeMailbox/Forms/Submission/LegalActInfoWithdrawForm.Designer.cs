namespace Solmeren.OfficeMailbox.Forms.Submission
{
    partial class LegalActInfoWithdrawForm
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
            this.legalActToWithdrawControl = new Solmeren.OfficeMailbox.Forms.Controls.LegalActToWithdrawControl();
            this.SuspendLayout();
            // 
            // legalActToWithdrawControl
            // 
            this.legalActToWithdrawControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legalActToWithdrawControl.Location = new System.Drawing.Point(0, 0);
            this.legalActToWithdrawControl.Name = "legalActToWithdrawControl";
            this.legalActToWithdrawControl.Size = new System.Drawing.Size(723, 506);
            this.legalActToWithdrawControl.TabIndex = 0;
            this.legalActToWithdrawControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.Wizard97;
            // 
            // LegalActInfoWithdrawForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 506);
            this.Controls.Add(this.legalActToWithdrawControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "LegalActInfoWithdrawForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lista wniosków z aktami";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LegalActInfoWithdrawForm_FormClosing);
            this.ResumeLayout(false);
        }

        private Solmeren.OfficeMailbox.Forms.Controls.LegalActToWithdrawControl legalActToWithdrawControl;
    }
}
