namespace Solmeren.OfficeMailbox.Forms.Controls
{
    partial class SelectArchivePackageFileControl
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
            this.lblFilePath = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectFile = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblFilePath
            // 
            this.lblFilePath.Location = new System.Drawing.Point(17, 44);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(95, 13);
            this.lblFilePath.TabIndex = 1;
            this.lblFilePath.Text = ".: ŚCIEŻKA PLIKU :.";
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.otworz16;
            this.btnSelectFile.Location = new System.Drawing.Point(17, 15);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(125, 23);
            this.btnSelectFile.TabIndex = 0;
            this.btnSelectFile.Text = "Wskaż plik wniosku";
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // SelectArchivePackageFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.btnSelectFile);
            this.Name = "SelectArchivePackageFileControl";
            this.Size = new System.Drawing.Size(701, 378);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSelectFile;
        private DevExpress.XtraEditors.LabelControl lblFilePath;

    }
}
