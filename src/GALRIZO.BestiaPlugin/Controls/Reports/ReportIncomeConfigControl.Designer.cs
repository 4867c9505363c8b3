namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class ReportIncomeConfigControl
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
            this.chbNotChapterSummaryWithValueZero = new System.Windows.Forms.CheckBox();
            this.radioGroupByTaskKindAndParagraphGroup = new System.Windows.Forms.RadioButton();
            this.radioGroupByParType = new System.Windows.Forms.RadioButton();
            this.chbShowChapterColumn = new System.Windows.Forms.CheckBox();
            this.chlistReportType = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // chbNotChapterSummaryWithValueZero
            // 
            this.chbNotChapterSummaryWithValueZero.AutoSize = true;
            this.chbNotChapterSummaryWithValueZero.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(86)))), ((int)(((byte)(18)))));
            this.chbNotChapterSummaryWithValueZero.Location = new System.Drawing.Point(23, 169);
            this.chbNotChapterSummaryWithValueZero.Name = "chbNotChapterSummaryWithValueZero";
            this.chbNotChapterSummaryWithValueZero.Size = new System.Drawing.Size(214, 17);
            this.chbNotChapterSummaryWithValueZero.TabIndex = 16;
            this.chbNotChapterSummaryWithValueZero.Text = "Nie pokazuj pod rozdziałami wierszy = 0";
            this.chbNotChapterSummaryWithValueZero.UseVisualStyleBackColor = true;
            // 
            // radioGroupByTaskKindAndParagraphGroup
            // 
            this.radioGroupByTaskKindAndParagraphGroup.AutoSize = true;
            this.radioGroupByTaskKindAndParagraphGroup.Checked = true;
            this.radioGroupByTaskKindAndParagraphGroup.Location = new System.Drawing.Point(23, 45);
            this.radioGroupByTaskKindAndParagraphGroup.Name = "radioGroupByTaskKindAndParagraphGroup";
            this.radioGroupByTaskKindAndParagraphGroup.Size = new System.Drawing.Size(150, 17);
            this.radioGroupByTaskKindAndParagraphGroup.TabIndex = 15;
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
            this.radioGroupByParType.TabIndex = 14;
            this.radioGroupByParType.Text = "Nie grupuj wg rodzaju zadań";
            this.radioGroupByParType.UseVisualStyleBackColor = true;
            // 
            // chbShowChapterColumn
            // 
            this.chbShowChapterColumn.AutoSize = true;
            this.chbShowChapterColumn.Checked = true;
            this.chbShowChapterColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowChapterColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(86)))), ((int)(((byte)(18)))));
            this.chbShowChapterColumn.Location = new System.Drawing.Point(23, 146);
            this.chbShowChapterColumn.Name = "chbShowChapterColumn";
            this.chbShowChapterColumn.Size = new System.Drawing.Size(206, 17);
            this.chbShowChapterColumn.TabIndex = 13;
            this.chbShowChapterColumn.Text = "Pokaż kolumnę rozdział jeśli dostępna";
            this.chbShowChapterColumn.UseVisualStyleBackColor = true;
            // 
            // chlistReportType
            // 
            this.chlistReportType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chlistReportType.CheckOnClick = true;
            this.chlistReportType.FormattingEnabled = true;
            this.chlistReportType.Items.AddRange(new object[] {
            "Własne",
            "Porozumienia JR",
            "Porozumienia",
            "Zlecone"});
            this.chlistReportType.Location = new System.Drawing.Point(42, 68);
            this.chlistReportType.Name = "chlistReportType";
            this.chlistReportType.Size = new System.Drawing.Size(184, 75);
            this.chlistReportType.TabIndex = 12;
            // 
            // ReportIncomeConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbShowChapterColumn);
            this.Controls.Add(this.chbNotChapterSummaryWithValueZero);
            this.Controls.Add(this.radioGroupByTaskKindAndParagraphGroup);
            this.Controls.Add(this.radioGroupByParType);
            this.Controls.Add(this.chlistReportType);
            this.Name = "ReportIncomeConfigControl";
            this.Size = new System.Drawing.Size(257, 199);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public GALRIZO.BestiaPlugin.Forms.GenerateReportFormOptionsIncome ReportOptions
        {
            get
            {
                return this.reportOptions;
            }
        }

        private GALRIZO.BestiaPlugin.Forms.GenerateReportFormOptionsIncome reportOptions = new Forms.GenerateReportFormOptionsIncome();
        private System.Windows.Forms.CheckBox chbNotChapterSummaryWithValueZero;
        private System.Windows.Forms.RadioButton radioGroupByTaskKindAndParagraphGroup;
        private System.Windows.Forms.RadioButton radioGroupByParType;
        private System.Windows.Forms.CheckBox chbShowChapterColumn;
        private System.Windows.Forms.CheckedListBox chlistReportType;
    }
}
