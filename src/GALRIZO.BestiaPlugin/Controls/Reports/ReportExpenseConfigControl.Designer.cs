namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class ReportExpenseConfigControl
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
            this.gbViewOptions = new System.Windows.Forms.GroupBox();
            this.rbShowVerticalLayout = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioGroupByTaskKindAndParagraphGroup = new System.Windows.Forms.RadioButton();
            this.radioGroupByParType = new System.Windows.Forms.RadioButton();
            this.chbNotShowGroupWithValueZero = new System.Windows.Forms.CheckBox();
            this.chListReportType = new System.Windows.Forms.CheckedListBox();
            this.chbShowParagrafColumn = new System.Windows.Forms.CheckBox();
            this.panel = new System.Windows.Forms.Panel();
            this.gbViewOptions.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbViewOptions
            // 
            this.gbViewOptions.Controls.Add(this.rbShowVerticalLayout);
            this.gbViewOptions.Controls.Add(this.radioButton1);
            this.gbViewOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbViewOptions.Location = new System.Drawing.Point(0, 0);
            this.gbViewOptions.Name = "gbViewOptions";
            this.gbViewOptions.Size = new System.Drawing.Size(270, 50);
            this.gbViewOptions.TabIndex = 19;
            this.gbViewOptions.TabStop = false;
            this.gbViewOptions.Text = "Sposób prezentacji";
            // 
            // rbShowVerticalLayout
            // 
            this.rbShowVerticalLayout.AutoSize = true;
            this.rbShowVerticalLayout.Location = new System.Drawing.Point(121, 23);
            this.rbShowVerticalLayout.Name = "rbShowVerticalLayout";
            this.rbShowVerticalLayout.Size = new System.Drawing.Size(97, 17);
            this.rbShowVerticalLayout.TabIndex = 1;
            this.rbShowVerticalLayout.Text = "Układ pionowy";
            this.rbShowVerticalLayout.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(19, 23);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(96, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Układ poziomy";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioGroupByTaskKindAndParagraphGroup
            // 
            this.radioGroupByTaskKindAndParagraphGroup.AutoSize = true;
            this.radioGroupByTaskKindAndParagraphGroup.Checked = true;
            this.radioGroupByTaskKindAndParagraphGroup.Location = new System.Drawing.Point(23, 45);
            this.radioGroupByTaskKindAndParagraphGroup.Name = "radioGroupByTaskKindAndParagraphGroup";
            this.radioGroupByTaskKindAndParagraphGroup.Size = new System.Drawing.Size(150, 17);
            this.radioGroupByTaskKindAndParagraphGroup.TabIndex = 18;
            this.radioGroupByTaskKindAndParagraphGroup.TabStop = true;
            this.radioGroupByTaskKindAndParagraphGroup.Text = "Grupuj wg rodzaju zadania";
            this.radioGroupByTaskKindAndParagraphGroup.UseVisualStyleBackColor = true;
            // 
            // radioGroupByParType
            // 
            this.radioGroupByParType.AutoSize = true;
            this.radioGroupByParType.Location = new System.Drawing.Point(23, 22);
            this.radioGroupByParType.Name = "radioGroupByParType";
            this.radioGroupByParType.Size = new System.Drawing.Size(159, 17);
            this.radioGroupByParType.TabIndex = 17;
            this.radioGroupByParType.Text = "Nie grupuj wg rodzaju zadań";
            this.radioGroupByParType.UseVisualStyleBackColor = true;
            // 
            // chbNotShowGroupWithValueZero
            // 
            this.chbNotShowGroupWithValueZero.AutoSize = true;
            this.chbNotShowGroupWithValueZero.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbNotShowGroupWithValueZero.Location = new System.Drawing.Point(23, 169);
            this.chbNotShowGroupWithValueZero.Name = "chbNotShowGroupWithValueZero";
            this.chbNotShowGroupWithValueZero.Size = new System.Drawing.Size(196, 17);
            this.chbNotShowGroupWithValueZero.TabIndex = 16;
            this.chbNotShowGroupWithValueZero.Text = "Nie pokazuj grup w których plan = 0";
            this.chbNotShowGroupWithValueZero.UseVisualStyleBackColor = true;
            // 
            // chListReportType
            // 
            this.chListReportType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chListReportType.CheckOnClick = true;
            this.chListReportType.FormattingEnabled = true;
            this.chListReportType.Items.AddRange(new object[] {
            "Własne",
            "Porozumienia JR",
            "Porozumienia",
            "Zlecone"});
            this.chListReportType.Location = new System.Drawing.Point(42, 68);
            this.chListReportType.Name = "chListReportType";
            this.chListReportType.Size = new System.Drawing.Size(184, 75);
            this.chListReportType.TabIndex = 14;
            // 
            // chbShowParagrafColumn
            // 
            this.chbShowParagrafColumn.AutoSize = true;
            this.chbShowParagrafColumn.Checked = true;
            this.chbShowParagrafColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowParagrafColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(79, 86, 18);
            this.chbShowParagrafColumn.Location = new System.Drawing.Point(23, 146);
            this.chbShowParagrafColumn.Name = "chbShowParagrafColumn";
            this.chbShowParagrafColumn.Size = new System.Drawing.Size(208, 17);
            this.chbShowParagrafColumn.TabIndex = 15;
            this.chbShowParagrafColumn.Text = "Pokaż kolumnę paragraf jeśli dostępna";
            this.chbShowParagrafColumn.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.radioGroupByParType);
            this.panel.Controls.Add(this.chbShowParagrafColumn);
            this.panel.Controls.Add(this.radioGroupByTaskKindAndParagraphGroup);
            this.panel.Controls.Add(this.chListReportType);
            this.panel.Controls.Add(this.chbNotShowGroupWithValueZero);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 50);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(270, 202);
            this.panel.TabIndex = 20;
            // 
            // ReportExpenseConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.gbViewOptions);
            this.Name = "ReportExpenseConfigControl";
            this.Size = new System.Drawing.Size(270, 252);
            this.gbViewOptions.ResumeLayout(false);
            this.gbViewOptions.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbViewOptions;
        private System.Windows.Forms.RadioButton rbShowVerticalLayout;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioGroupByTaskKindAndParagraphGroup;
        private System.Windows.Forms.RadioButton radioGroupByParType;
        private System.Windows.Forms.CheckBox chbNotShowGroupWithValueZero;
        private System.Windows.Forms.CheckedListBox chListReportType;
        private System.Windows.Forms.CheckBox chbShowParagrafColumn;
        private System.Windows.Forms.Panel panel;
    }
}
