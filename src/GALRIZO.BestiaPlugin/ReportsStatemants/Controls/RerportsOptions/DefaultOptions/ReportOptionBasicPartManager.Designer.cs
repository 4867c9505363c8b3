namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.DefaultOptions
{
    partial class ReportOptionBasicPartManager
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
            this.chbChapterSummary = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbChapterSummary
            // 
            this.chbChapterSummary.AutoSize = true;
            this.chbChapterSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.chbChapterSummary.Location = new System.Drawing.Point(14, 42);
            this.chbChapterSummary.Name = "chbChapterSummary";
            this.chbChapterSummary.Size = new System.Drawing.Size(113, 19);
            this.chbChapterSummary.TabIndex = 1;
            this.chbChapterSummary.Text = "Sumuj rozdziały";
            this.chbChapterSummary.UseVisualStyleBackColor = true;
            // 
            // ReportOptionBasicPartManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chbChapterSummary);
            this.Name = "ReportOptionBasicPartManager";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbChapterSummary;
    }
}
