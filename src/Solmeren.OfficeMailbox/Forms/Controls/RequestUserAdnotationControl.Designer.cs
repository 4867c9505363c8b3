namespace Solmeren.OfficeMailbox.Forms.Controls
{
    partial class RequestUserAdnotationControl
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserAdnotation = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserAdnotation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(370, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "W tym miejscu możesz dodać informacje, które będą umieszczone na wniosku";
            // 
            // txtUserAdnotation
            // 
            this.txtUserAdnotation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtUserAdnotation.Location = new System.Drawing.Point(3, 62);
            this.txtUserAdnotation.Name = "txtUserAdnotation";
            this.txtUserAdnotation.Size = new System.Drawing.Size(600, 299);
            this.txtUserAdnotation.TabIndex = 0;
            this.txtUserAdnotation.EditValueChanged += new System.EventHandler(this.txtUserAdnotation_EditValueChanged);
            // 
            // RequestUserAdnotationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtUserAdnotation);
            this.Name = "RequestUserAdnotationControl";
            this.Size = new System.Drawing.Size(606, 361);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserAdnotation.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit txtUserAdnotation;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        }
}
