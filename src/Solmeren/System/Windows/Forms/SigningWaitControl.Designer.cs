namespace System.Windows.Forms
{
    partial class SigningWaitControl
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new DevExpress.XtraEditors.LabelControl();
            this.lblSubjectName = new System.Windows.Forms.Label();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.pnlImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label.Appearance.Font = new System.Drawing.Font("Georgia", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(30)))), ((int)(((byte)(45)))));
            this.label.Appearance.Options.UseBackColor = true;
            this.label.Appearance.Options.UseFont = true;
            this.label.Appearance.Options.UseForeColor = true;
            this.label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label.Location = new System.Drawing.Point(109, 388);
            this.label.Name = "label";
            this.label.Padding = new System.Windows.Forms.Padding(10);
            this.label.Size = new System.Drawing.Size(778, 52);
            this.label.TabIndex = 0;
            this.label.Text = "Trwa podpisywanie aktu prawnego ...";
            // 
            // lblSubjectName
            // 
            this.lblSubjectName.BackColor = System.Drawing.Color.Transparent;
            this.lblSubjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F);
            this.lblSubjectName.ForeColor = System.Drawing.Color.White;
            this.lblSubjectName.Location = new System.Drawing.Point(441, 83);
            this.lblSubjectName.Name = "lblSubjectName";
            this.lblSubjectName.Size = new System.Drawing.Size(446, 37);
            this.lblSubjectName.TabIndex = 1;
            this.lblSubjectName.Text = "...";
            // 
            // pnlImage
            // 
            this.pnlImage.BackgroundImage = global::Solmeren.WindowsForms.ControlLibrary.Properties.Resources.Certificate;
            this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlImage.Controls.Add(this.label);
            this.pnlImage.Controls.Add(this.lblSubjectName);
            this.pnlImage.Location = new System.Drawing.Point(0, 62);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(999, 483);
            this.pnlImage.TabIndex = 2;
            // 
            // SigningWaitControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.pnlImage);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SigningWaitControl";
            this.Size = new System.Drawing.Size(999, 663);
            this.pnlImage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label;
        private System.Windows.Forms.Label lblSubjectName;
        private System.Windows.Forms.Panel pnlImage;
    }
}
