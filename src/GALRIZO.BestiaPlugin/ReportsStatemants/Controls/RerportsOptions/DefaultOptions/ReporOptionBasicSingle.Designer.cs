namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.DefaultOptions
{
    partial class ReporOptionBasicSingle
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
            this.chbChapterSummary.Location = new System.Drawing.Point(19, 49);
            this.chbChapterSummary.Name = "chbChapterSummary";
            this.chbChapterSummary.Size = new System.Drawing.Size(113, 19);
            this.chbChapterSummary.TabIndex = 1;
            this.chbChapterSummary.Text = "Sumuj rozdziały";
            this.chbChapterSummary.UseVisualStyleBackColor = true;
            this.chbChapterSummary.CheckedChanged += new System.EventHandler(this.chbChapterSummary_CheckedChanged);
            // 
            // ReporOptionBasicSingle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chbChapterSummary);
            this.Name = "ReporOptionBasicSingle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbChapterSummary;
    }
}
