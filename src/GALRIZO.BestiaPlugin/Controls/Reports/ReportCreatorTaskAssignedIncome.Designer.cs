namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class ReportCreatorTaskAssignedIncome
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
            this.chbNotChapterSummaryWithValueZero = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbNotChapterSummaryWithValueZero
            // 
            this.chbNotChapterSummaryWithValueZero.AutoSize = true;
            this.chbNotChapterSummaryWithValueZero.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbNotChapterSummaryWithValueZero.Location = new System.Drawing.Point(13, 13);
            this.chbNotChapterSummaryWithValueZero.Name = "chbNotChapterSummaryWithValueZero";
            this.chbNotChapterSummaryWithValueZero.Size = new System.Drawing.Size(214, 17);
            this.chbNotChapterSummaryWithValueZero.TabIndex = 18;
            this.chbNotChapterSummaryWithValueZero.Text = "Nie pokazuj pod rozdziałami wierszy = 0";
            this.chbNotChapterSummaryWithValueZero.UseVisualStyleBackColor = true;
            // 
            // ReportCreatorTaskAssignedIncome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbNotChapterSummaryWithValueZero);
            this.Name = "ReportCreatorTaskAssignedIncome";
            this.Size = new System.Drawing.Size(259, 48);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbNotChapterSummaryWithValueZero;
    }
}
