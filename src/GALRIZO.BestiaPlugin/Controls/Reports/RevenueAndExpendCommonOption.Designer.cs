namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class RevenueAndExpendCommonOption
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
            this.chbShowChapterColumn = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbShowChapterColumn
            // 
            this.chbShowChapterColumn.AutoSize = true;
            this.chbShowChapterColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(86)))), ((int)(((byte)(18)))));
            this.chbShowChapterColumn.Location = new System.Drawing.Point(13, 13);
            this.chbShowChapterColumn.Name = "chbShowChapterColumn";
            this.chbShowChapterColumn.Size = new System.Drawing.Size(107, 17);
            this.chbShowChapterColumn.TabIndex = 14;
            this.chbShowChapterColumn.Text = "Pokaż szczegóły";
            this.chbShowChapterColumn.UseVisualStyleBackColor = true;
            // 
            // RevenueAndExpendCommonOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbShowChapterColumn);
            this.Name = "RevenueAndExpendCommonOption";
            this.Size = new System.Drawing.Size(265, 39);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GALRIZO.BestiaPlugin.Enums.AttachmentType attachmentType;
        private System.Windows.Forms.CheckBox chbShowChapterColumn;
    }
}
