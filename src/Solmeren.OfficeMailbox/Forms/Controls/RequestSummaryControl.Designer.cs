namespace Solmeren.OfficeMailbox.Forms.Controls
{
    partial class RequestSummaryControl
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
            this.grProposalFiles = new DevExpress.XtraEditors.GroupControl();
            this.tvFiles = new System.Windows.Forms.TreeView();
            this.lblSaveProposal = new DevExpress.XtraEditors.LabelControl();
            this.grProposalActions = new DevExpress.XtraEditors.GroupControl();
            this.chbSignIn32BitProcess = new DevExpress.XtraEditors.CheckEdit();
            this.chbProcessSignatureInSeparateProcess = new DevExpress.XtraEditors.CheckEdit();
            this.cbHidePreviewSignature = new DevExpress.XtraEditors.CheckEdit();
            this.btnShowRequest = new DevExpress.XtraEditors.SimpleButton();
            this.btnSignRequest = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveProposal = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grProposalFiles)).BeginInit();
            this.grProposalFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grProposalActions)).BeginInit();
            this.grProposalActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbSignIn32BitProcess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbProcessSignatureInSeparateProcess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHidePreviewSignature.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grProposalFiles
            // 
            this.grProposalFiles.Controls.Add(this.tvFiles);
            this.grProposalFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grProposalFiles.Location = new System.Drawing.Point(0, 0);
            this.grProposalFiles.Name = "grProposalFiles";
            this.grProposalFiles.Size = new System.Drawing.Size(1054, 545);
            this.grProposalFiles.TabIndex = 22;
            this.grProposalFiles.Text = "Pliki wniosku";
            // 
            // tvFiles
            // 
            this.tvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFiles.Location = new System.Drawing.Point(2, 20);
            this.tvFiles.Name = "tvFiles";
            this.tvFiles.Size = new System.Drawing.Size(1050, 523);
            this.tvFiles.TabIndex = 0;
            // 
            // lblSaveProposal
            // 
            this.lblSaveProposal.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.lblSaveProposal.Appearance.Options.UseForeColor = true;
            this.lblSaveProposal.Appearance.Options.UseTextOptions = true;
            this.lblSaveProposal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSaveProposal.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblSaveProposal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSaveProposal.Enabled = false;
            this.lblSaveProposal.Location = new System.Drawing.Point(5, 54);
            this.lblSaveProposal.Name = "lblSaveProposal";
            this.lblSaveProposal.Size = new System.Drawing.Size(153, 129);
            this.lblSaveProposal.TabIndex = 3;
            // 
            // grProposalActions
            // 
            this.grProposalActions.Controls.Add(this.chbSignIn32BitProcess);
            this.grProposalActions.Controls.Add(this.chbProcessSignatureInSeparateProcess);
            this.grProposalActions.Controls.Add(this.cbHidePreviewSignature);
            this.grProposalActions.Controls.Add(this.btnShowRequest);
            this.grProposalActions.Controls.Add(this.btnSignRequest);
            this.grProposalActions.Controls.Add(this.lblSaveProposal);
            this.grProposalActions.Controls.Add(this.btnSaveProposal);
            this.grProposalActions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grProposalActions.Location = new System.Drawing.Point(0, 545);
            this.grProposalActions.Name = "grProposalActions";
            this.grProposalActions.Size = new System.Drawing.Size(1054, 52);
            this.grProposalActions.TabIndex = 20;
            this.grProposalActions.Text = "Akcje wniosku";
            // 
            // chbSignIn32BitProcess
            // 
            this.chbSignIn32BitProcess.Enabled = false;
            this.chbSignIn32BitProcess.Location = new System.Drawing.Point(419, 29);
            this.chbSignIn32BitProcess.Name = "chbSignIn32BitProcess";
            this.chbSignIn32BitProcess.Properties.Caption = "Podpis 32 bity";
            this.chbSignIn32BitProcess.Size = new System.Drawing.Size(94, 19);
            this.chbSignIn32BitProcess.TabIndex = 8;
            this.chbSignIn32BitProcess.CheckStateChanged += new System.EventHandler(this.chbSignIn32BitProcess_CheckStateChanged);
            // 
            // chbProcessSignatureInSeparateProcess
            // 
            this.chbProcessSignatureInSeparateProcess.Location = new System.Drawing.Point(246, 28);
            this.chbProcessSignatureInSeparateProcess.Name = "chbProcessSignatureInSeparateProcess";
            this.chbProcessSignatureInSeparateProcess.Properties.Caption = "Podpisz w oddzielnym procesie";
            this.chbProcessSignatureInSeparateProcess.Size = new System.Drawing.Size(172, 19);
            this.chbProcessSignatureInSeparateProcess.TabIndex = 7;
            this.chbProcessSignatureInSeparateProcess.CheckStateChanged += new System.EventHandler(this.chbProcessSignatureInSeparateProcess_CheckStateChanged);
            // 
            // cbHidePreviewSignature
            // 
            this.cbHidePreviewSignature.Location = new System.Drawing.Point(123, 27);
            this.cbHidePreviewSignature.Name = "cbHidePreviewSignature";
            this.cbHidePreviewSignature.Properties.Caption = "Nie pokazuj podpisu";
            this.cbHidePreviewSignature.Size = new System.Drawing.Size(124, 19);
            this.cbHidePreviewSignature.TabIndex = 6;
            // 
            // btnShowRequest
            // 
            this.btnShowRequest.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.podglad16;
            this.btnShowRequest.Location = new System.Drawing.Point(5, 24);
            this.btnShowRequest.Name = "btnShowRequest";
            this.btnShowRequest.Size = new System.Drawing.Size(111, 23);
            this.btnShowRequest.TabIndex = 5;
            this.btnShowRequest.Text = "Pokaż wniosek";
            this.btnShowRequest.Click += new System.EventHandler(this.btnShowRequest_Click);
            // 
            // btnSignRequest
            // 
            this.btnSignRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignRequest.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.podpis;
            this.btnSignRequest.Location = new System.Drawing.Point(797, 25);
            this.btnSignRequest.Name = "btnSignRequest";
            this.btnSignRequest.Size = new System.Drawing.Size(124, 23);
            this.btnSignRequest.TabIndex = 4;
            this.btnSignRequest.Text = "Podpisz plik wniosku";
            this.btnSignRequest.Click += new System.EventHandler(this.btnSignRequest_Click);
            // 
            // btnSaveProposal
            // 
            this.btnSaveProposal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveProposal.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.zapisz16;
            this.btnSaveProposal.Location = new System.Drawing.Point(927, 25);
            this.btnSaveProposal.Name = "btnSaveProposal";
            this.btnSaveProposal.Size = new System.Drawing.Size(122, 23);
            this.btnSaveProposal.TabIndex = 2;
            this.btnSaveProposal.Text = "Zapisz plik wniosku";
            this.btnSaveProposal.Click += new System.EventHandler(this.btnSaveProposal_Click);
            // 
            // RequestSummaryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grProposalFiles);
            this.Controls.Add(this.grProposalActions);
            this.Name = "RequestSummaryControl";
            this.Size = new System.Drawing.Size(1054, 597);
            ((System.ComponentModel.ISupportInitialize)(this.grProposalFiles)).EndInit();
            this.grProposalFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grProposalActions)).EndInit();
            this.grProposalActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chbSignIn32BitProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbProcessSignatureInSeparateProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHidePreviewSignature.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl grProposalFiles;
        private System.Windows.Forms.TreeView tvFiles;
        private DevExpress.XtraEditors.SimpleButton btnSaveProposal;
        private DevExpress.XtraEditors.LabelControl lblSaveProposal;
        private DevExpress.XtraEditors.GroupControl grProposalActions;
        private DevExpress.XtraEditors.SimpleButton btnSignRequest;
        private DevExpress.XtraEditors.SimpleButton btnShowRequest;
        private DevExpress.XtraEditors.CheckEdit cbHidePreviewSignature;
        private DevExpress.XtraEditors.CheckEdit chbSignIn32BitProcess;
        private DevExpress.XtraEditors.CheckEdit chbProcessSignatureInSeparateProcess;
    }
}
