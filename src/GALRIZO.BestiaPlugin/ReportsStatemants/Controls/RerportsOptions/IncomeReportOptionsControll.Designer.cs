namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    partial class IncomeReportOptionsControll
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
            this.chbShowChapterColumn = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbShowChapterColumn
            // 
            this.chbShowChapterColumn.AutoSize = true;
            this.chbShowChapterColumn.Checked = true;
            this.chbShowChapterColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowChapterColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbShowChapterColumn.Location = new System.Drawing.Point(15, 27);
            this.chbShowChapterColumn.Name = "chbShowChapterColumn";
            this.chbShowChapterColumn.Size = new System.Drawing.Size(206, 17);
            this.chbShowChapterColumn.TabIndex = 18;
            this.chbShowChapterColumn.Text = "Pokaż kolumnę rozdział jeśli dostępna";
            this.chbShowChapterColumn.UseVisualStyleBackColor = true;
            // 
            // IncomeReportOptionsControll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbShowChapterColumn);
            this.Name = "IncomeReportOptionsControll";
            this.Size = new System.Drawing.Size(299, 257);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbShowChapterColumn;
    }
}
