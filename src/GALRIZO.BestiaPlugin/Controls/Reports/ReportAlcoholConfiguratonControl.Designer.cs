namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class ReportAlcoholConfiguratonControl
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
            this.chbNotShowGroupWithValueZero = new System.Windows.Forms.CheckBox();
            this.chbShowParagrafColumn = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbNotShowGroupWithValueZero
            // 
            this.chbNotShowGroupWithValueZero.AutoSize = true;
            this.chbNotShowGroupWithValueZero.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbNotShowGroupWithValueZero.Location = new System.Drawing.Point(13, 13);
            this.chbNotShowGroupWithValueZero.Name = "chbNotShowGroupWithValueZero";
            this.chbNotShowGroupWithValueZero.Size = new System.Drawing.Size(196, 17);
            this.chbNotShowGroupWithValueZero.TabIndex = 17;
            this.chbNotShowGroupWithValueZero.Text = "Nie pokazuj grup w których plan = 0";
            this.chbNotShowGroupWithValueZero.UseVisualStyleBackColor = true;
            // 
            // chbShowParagrafColumn
            // 
            this.chbShowParagrafColumn.AutoSize = true;
            this.chbShowParagrafColumn.Checked = true;
            this.chbShowParagrafColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowParagrafColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbShowParagrafColumn.Location = new System.Drawing.Point(13, 36);
            this.chbShowParagrafColumn.Name = "chbShowParagrafColumn";
            this.chbShowParagrafColumn.Size = new System.Drawing.Size(208, 17);
            this.chbShowParagrafColumn.TabIndex = 18;
            this.chbShowParagrafColumn.Text = "Pokaż kolumnę paragraf jeśli dostępna";
            this.chbShowParagrafColumn.UseVisualStyleBackColor = true;
            // 
            // ReportAlcoholConfiguratonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbShowParagrafColumn);
            this.Controls.Add(this.chbNotShowGroupWithValueZero);
            this.Name = "ReportAlcoholConfiguratonControll";
            this.Size = new System.Drawing.Size(254, 63);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chbNotShowGroupWithValueZero;
        private System.Windows.Forms.CheckBox chbShowParagrafColumn;
    }
}
