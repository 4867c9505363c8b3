namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    partial class ReportOptionBasicSettingsControll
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
            this.chbChapterSummary.Location = new System.Drawing.Point(13, 42);
            this.chbChapterSummary.Name = "chbChapterSummary";
            this.chbChapterSummary.Size = new System.Drawing.Size(113, 19);
            this.chbChapterSummary.TabIndex = 0;
            this.chbChapterSummary.Text = "Sumuj rozdziały";
            this.chbChapterSummary.UseVisualStyleBackColor = true;
            this.chbChapterSummary.CheckedChanged += new System.EventHandler(this.chbChapterSummary_CheckedChanged);
            // 
            // ReportOptionBasicSettingsControll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbChapterSummary);
            this.Name = "ReportOptionBasicSettingsControll";
            this.Size = new System.Drawing.Size(270, 147);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbChapterSummary;
    }
}
