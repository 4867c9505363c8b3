using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Forms
{
    public class WpfProjectOptionsControl : UserControl, ControlOptions<ProjectWpfOptions>
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chbProjectWpfAllowOptimizeTable;
        private System.Windows.Forms.CheckBox chbObligationColumnIsLastColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox chbProjWpfColumnLimits;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblInitYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbReportYears;
        private System.Windows.Forms.CheckBox chbHideLimitZero;

        public WpfProjectOptionsControl()
        {
            this.InitializeComponent();
        }

        public ProjectWpfOptions GetData()
        {
            this.Options.HideItemsWitZeroValueLimits = this.chbHideLimitZero.Checked;
            this.Options.DivideTableToOptimizeTextWrap = this.chbProjectWpfAllowOptimizeTable.Checked;
            this.Options.ObligationLimitColumnIsLast = this.chbObligationColumnIsLastColumn.Checked;
            // ReSharper disable once AssignNullToNotNullAttribute
            this.Options.NumberOfYearsLimitInOneTable = (int)this.chbProjWpfColumnLimits.SelectedItem;
            this.Options.MaxYear = (int)this.cmbReportYears.SelectedItem;
            return this.Options;
        }

        public void LoadData(ProjectWpfOptions arg)
        {
            this.Options = arg;
            this.chbHideLimitZero.Checked = this.Options.HideItemsWitZeroValueLimits;
            this.chbProjectWpfAllowOptimizeTable.Checked = this.Options.DivideTableToOptimizeTextWrap;
            this.chbObligationColumnIsLastColumn.Checked = this.Options.ObligationLimitColumnIsLast;
            this.SetRangeOfYearsPrintedInOneTable();
            this.lblInitYear.Text = this.Options.StartYear.ToString();
            foreach (int i in this.Options.GetYearListForCombo())
            {
                this.cmbReportYears.Items.Add(i);
            }

            this.cmbReportYears.SelectedIndex = this.cmbReportYears.Items.Count - 1;
        }

        public bool isValid()
        {
            return true;
        }

        public ProjectWpfOptions Options { get; set; }

        private void SetRangeOfYearsPrintedInOneTable()
        {
            for (int i = 3; i < 13; i++)
            {
                this.chbProjWpfColumnLimits.Items.Add(i);
            }

            this.chbProjWpfColumnLimits.SelectedItem = this.Options.NumberOfYearsLimitInOneTable;
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chbProjectWpfAllowOptimizeTable = new System.Windows.Forms.CheckBox();
            this.chbObligationColumnIsLastColumn = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chbProjWpfColumnLimits = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblInitYear = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbReportYears = new System.Windows.Forms.ComboBox();
            this.chbHideLimitZero = new System.Windows.Forms.CheckBox();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.lblInitYear);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cmbReportYears);
            this.groupBox3.Controls.Add(this.chbHideLimitZero);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 329);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox4.Controls.Add(this.chbProjectWpfAllowOptimizeTable);
            this.groupBox4.Controls.Add(this.chbObligationColumnIsLastColumn);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.chbProjWpfColumnLimits);
            this.groupBox4.Location = new System.Drawing.Point(6, 178);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(276, 145);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Dopasowanie tabeli";
            // 
            // chbProjectWpfAllowOptimizeTable
            // 
            this.chbProjectWpfAllowOptimizeTable.Checked = true;
            this.chbProjectWpfAllowOptimizeTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbProjectWpfAllowOptimizeTable.Location = new System.Drawing.Point(7, 18);
            this.chbProjectWpfAllowOptimizeTable.Name = "chbProjectWpfAllowOptimizeTable";
            this.chbProjectWpfAllowOptimizeTable.Size = new System.Drawing.Size(234, 55);
            this.chbProjectWpfAllowOptimizeTable.TabIndex = 9;
            this.chbProjectWpfAllowOptimizeTable.Text = "Podziel na kilka tabel aby optymalnie dopasować szerokość kolumn i zapobiec zawijaniu wierszy";
            this.chbProjectWpfAllowOptimizeTable.UseVisualStyleBackColor = true;
            // 
            // chbObligationColumnIsLastColumn
            // 
            this.chbObligationColumnIsLastColumn.Checked = true;
            this.chbObligationColumnIsLastColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbObligationColumnIsLastColumn.Location = new System.Drawing.Point(8, 106);
            this.chbObligationColumnIsLastColumn.Name = "chbObligationColumnIsLastColumn";
            this.chbObligationColumnIsLastColumn.Size = new System.Drawing.Size(233, 34);
            this.chbObligationColumnIsLastColumn.TabIndex = 10;
            this.chbObligationColumnIsLastColumn.Text = "Kolumna Limit zobowiązań na końcu\r\n";
            this.chbObligationColumnIsLastColumn.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(48, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Ilość kolumn";
            // 
            // chbProjWpfColumnLimits
            // 
            this.chbProjWpfColumnLimits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chbProjWpfColumnLimits.FormattingEnabled = true;
            this.chbProjWpfColumnLimits.Location = new System.Drawing.Point(120, 79);
            this.chbProjWpfColumnLimits.Name = "chbProjWpfColumnLimits";
            this.chbProjWpfColumnLimits.Size = new System.Drawing.Size(121, 21);
            this.chbProjWpfColumnLimits.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(104, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "-";
            // 
            // lblInitYear
            // 
            this.lblInitYear.AutoSize = true;
            this.lblInitYear.Location = new System.Drawing.Point(67, 87);
            this.lblInitYear.Name = "lblInitYear";
            this.lblInitYear.Size = new System.Drawing.Size(31, 13);
            this.lblInitYear.TabIndex = 5;
            this.lblInitYear.Text = "2014";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "w latach ";
            // 
            // cmbReportYears
            // 
            this.cmbReportYears.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportYears.FormattingEnabled = true;
            this.cmbReportYears.Location = new System.Drawing.Point(120, 84);
            this.cmbReportYears.Name = "cmbReportYears";
            this.cmbReportYears.Size = new System.Drawing.Size(121, 21);
            this.cmbReportYears.TabIndex = 3;
            // 
            // chbHideLimitZero
            // 
            this.chbHideLimitZero.Location = new System.Drawing.Point(13, 19);
            this.chbHideLimitZero.Name = "chbHideLimitZero";
            this.chbHideLimitZero.Size = new System.Drawing.Size(262, 42);
            this.chbHideLimitZero.TabIndex = 2;
            this.chbHideLimitZero.Text = "ukryj przedsięwzięcia z realizacji których zrezygnowano we wcześniejszych uchwałach";
            this.chbHideLimitZero.UseVisualStyleBackColor = true;
            // 
            // WpfProjectOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "WpfProjectOptionsControl";
            this.Size = new System.Drawing.Size(288, 329);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
