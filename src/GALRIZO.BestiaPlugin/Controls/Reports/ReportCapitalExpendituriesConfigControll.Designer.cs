namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class ReportCapitalExpendituriesConfigControll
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
            this.chbShowParagrafColumn = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbShowParagrafColumn
            // 
            this.chbShowParagrafColumn.AutoSize = true;
            this.chbShowParagrafColumn.Checked = true;
            this.chbShowParagrafColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowParagrafColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbShowParagrafColumn.Location = new System.Drawing.Point(13, 13);
            this.chbShowParagrafColumn.Name = "chbShowParagrafColumn";
            this.chbShowParagrafColumn.Size = new System.Drawing.Size(208, 17);
            this.chbShowParagrafColumn.TabIndex = 19;
            this.chbShowParagrafColumn.Text = "Pokaż kolumnę paragraf jeśli dostępna";
            this.chbShowParagrafColumn.UseVisualStyleBackColor = true;
            // 
            // ReportCapitalExpendituriesConfigControll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbShowParagrafColumn);
            this.Name = "ReportCapitalExpendituriesConfigControll";
            this.Size = new System.Drawing.Size(258, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbShowParagrafColumn;
    }
}
