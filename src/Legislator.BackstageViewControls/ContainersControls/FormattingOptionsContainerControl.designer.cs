namespace Legislator.BackstageViewControls.ContainersControls
{
    partial class FormattingOptionsContainerControl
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
            this.formattingControl = new VELVENEX.Configuration.Export.Controls.DocumentOptionsControl();
            this.SuspendLayout();
            // 
            // formattingControl
            // 
            this.formattingControl.CustomButtonText = "";
            this.formattingControl.CustomButtonVisible = false;
            this.formattingControl.HeaderType = CommonShared.Enumerations.LegalActHeaderType.RawText;
            this.formattingControl.IsLegislatorClient = true;
            this.formattingControl.Location = new System.Drawing.Point(3, 3);
            this.formattingControl.Name = "formattingControl";
            this.formattingControl.ProjectNoteVisibility = true;
            this.formattingControl.ShowToolbar = true;
            this.formattingControl.Size = new System.Drawing.Size(533, 818);
            this.formattingControl.TabIndex = 0;
            this.formattingControl.Modified += new System.EventHandler(this.formattingControl_Modified);
            // 
            // FormattingOptionsContainerControl
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.formattingControl);
            this.Name = "FormattingOptionsContainerControl";
            this.Size = new System.Drawing.Size(563, 824);
            this.ResumeLayout(false);

        }

        #endregion

        private VELVENEX.Configuration.Export.Controls.DocumentOptionsControl formattingControl;
    }
}
