using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Forms
{
    public class WpfForecastOptionsControl : UserControl, ControlOptions<WpfForecastOptions>
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chbForecastExecutionN1;
        private System.Windows.Forms.CheckBox chbShowExecutionN3_N2;
        private System.Windows.Forms.GroupBox PrintLayoutSettings;
        private System.Windows.Forms.RadioButton radioWpfColumns;
        private System.Windows.Forms.RadioButton radioWpfRows;
        private System.Windows.Forms.GroupBox ColumnsReportSettings;
        private System.Windows.Forms.CheckBox chbWpfAllowOptimizeTable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbColumnLimit;

        public WpfForecastOptions ForecastOptions { get; set; }

        public WpfForecastOptionsControl()
        {
            this.InitializeComponent();
        }

        public WpfForecastOptions GetData()
        {
            this.ForecastOptions.ShowWPFExecutionN3_N2 = this.chbShowExecutionN3_N2.Checked;
            this.ForecastOptions.ShowForecastExecutionN1 = this.chbForecastExecutionN1.Checked;
            this.ForecastOptions.DivideTableToOptimizeTextWrap = this.chbWpfAllowOptimizeTable.Checked;
            this.ForecastOptions.ShowReportInRows = this.radioWpfRows.Checked;
            // ReSharper disable once AssignNullToNotNullAttribute
            this.ForecastOptions.NumberOfYearsLimitInOneTable = (int)this.cmbColumnLimit.SelectedItem;
            return this.ForecastOptions;
        }

        public void LoadData(WpfForecastOptions arg)
        {
            this.ForecastOptions = arg;
            this.chbForecastExecutionN1.Checked = arg.ShowForecastExecutionN1;
            this.chbShowExecutionN3_N2.Checked = arg.ShowWPFExecutionN3_N2;
            this.chbWpfAllowOptimizeTable.Checked = arg.DivideTableToOptimizeTextWrap;
            this.SetRangeOfYearsPrintedInOneTable(this.ForecastOptions);
        }

        public bool isValid()
        {
            return true;
        }

        private void SetRangeOfYearsPrintedInOneTable(WpfForecastOptions options)
        {
            for (int i = 8; i < 13; i++)
            {
                this.cmbColumnLimit.Items.Add(i);
            }

            this.cmbColumnLimit.SelectedItem = options.NumberOfYearsLimitInOneTable;
        }
        #region Displaying forecast in columns
        private void radioWpfColumns_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Displaying forecast in rows
        private void radioWpfRows_CheckedChanged(object sender, EventArgs e)
        {
            this.ColumnsReportSettings.Visible = this.radioWpfRows.Checked;
        }
        #endregion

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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ColumnsReportSettings = new System.Windows.Forms.GroupBox();
            this.chbWpfAllowOptimizeTable = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbColumnLimit = new System.Windows.Forms.ComboBox();
            this.chbForecastExecutionN1 = new System.Windows.Forms.CheckBox();
            this.chbShowExecutionN3_N2 = new System.Windows.Forms.CheckBox();
            this.PrintLayoutSettings = new System.Windows.Forms.GroupBox();
            this.radioWpfColumns = new System.Windows.Forms.RadioButton();
            this.radioWpfRows = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.ColumnsReportSettings.SuspendLayout();
            this.PrintLayoutSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ColumnsReportSettings);
            this.groupBox2.Controls.Add(this.chbForecastExecutionN1);
            this.groupBox2.Controls.Add(this.chbShowExecutionN3_N2);
            this.groupBox2.Controls.Add(this.PrintLayoutSettings);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(288, 329);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // ColumnsReportSettings
            // 
            this.ColumnsReportSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ColumnsReportSettings.Controls.Add(this.chbWpfAllowOptimizeTable);
            this.ColumnsReportSettings.Controls.Add(this.label1);
            this.ColumnsReportSettings.Controls.Add(this.cmbColumnLimit);
            this.ColumnsReportSettings.Location = new System.Drawing.Point(6, 178);
            this.ColumnsReportSettings.Name = "ColumnsReportSettings";
            this.ColumnsReportSettings.Size = new System.Drawing.Size(277, 145);
            this.ColumnsReportSettings.TabIndex = 15;
            this.ColumnsReportSettings.TabStop = false;
            this.ColumnsReportSettings.Text = "Dopasowanie tabeli";
            // 
            // chbWpfAllowOptimizeTable
            // 
            this.chbWpfAllowOptimizeTable.Checked = true;
            this.chbWpfAllowOptimizeTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbWpfAllowOptimizeTable.Location = new System.Drawing.Point(6, 17);
            this.chbWpfAllowOptimizeTable.Name = "chbWpfAllowOptimizeTable";
            this.chbWpfAllowOptimizeTable.Size = new System.Drawing.Size(234, 48);
            this.chbWpfAllowOptimizeTable.TabIndex = 13;
            this.chbWpfAllowOptimizeTable.Text = "Podziel na kilka tabel aby optymalnie dopasować szerokość kolumn i zapobiec zawijaniu wierszy";
            this.chbWpfAllowOptimizeTable.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Ilość kolumn";
            // 
            // cmbColumnLimit
            // 
            this.cmbColumnLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumnLimit.FormattingEnabled = true;
            this.cmbColumnLimit.Location = new System.Drawing.Point(119, 86);
            this.cmbColumnLimit.Name = "cmbColumnLimit";
            this.cmbColumnLimit.Size = new System.Drawing.Size(121, 21);
            this.cmbColumnLimit.TabIndex = 14;
            // 
            // chbForecastExecutionN1
            // 
            this.chbForecastExecutionN1.AutoSize = true;
            this.chbForecastExecutionN1.Checked = true;
            this.chbForecastExecutionN1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbForecastExecutionN1.Location = new System.Drawing.Point(7, 42);
            this.chbForecastExecutionN1.Name = "chbForecastExecutionN1";
            this.chbForecastExecutionN1.Size = new System.Drawing.Size(205, 17);
            this.chbForecastExecutionN1.TabIndex = 1;
            this.chbForecastExecutionN1.Text = "pokaż (przewidywane) wykonanie N-1";
            this.chbForecastExecutionN1.UseVisualStyleBackColor = true;
            // 
            // chbShowExecutionN3_N2
            // 
            this.chbShowExecutionN3_N2.AutoSize = true;
            this.chbShowExecutionN3_N2.Checked = true;
            this.chbShowExecutionN3_N2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowExecutionN3_N2.Location = new System.Drawing.Point(7, 19);
            this.chbShowExecutionN3_N2.Name = "chbShowExecutionN3_N2";
            this.chbShowExecutionN3_N2.Size = new System.Drawing.Size(229, 17);
            this.chbShowExecutionN3_N2.TabIndex = 0;
            this.chbShowExecutionN3_N2.Text = "pokaż wykonanie N-3, N-2 i plan 3 kw. N-1";
            this.chbShowExecutionN3_N2.UseVisualStyleBackColor = true;
            // 
            // PrintLayoutSettings
            // 
            this.PrintLayoutSettings.Controls.Add(this.radioWpfColumns);
            this.PrintLayoutSettings.Controls.Add(this.radioWpfRows);
            this.PrintLayoutSettings.Location = new System.Drawing.Point(7, 76);
            this.PrintLayoutSettings.Name = "PrintLayoutSettings";
            this.PrintLayoutSettings.Size = new System.Drawing.Size(276, 83);
            this.PrintLayoutSettings.TabIndex = 7;
            this.PrintLayoutSettings.TabStop = false;
            this.PrintLayoutSettings.Text = "Układ wydruku";
            // 
            // radioWpfColumns
            // 
            this.radioWpfColumns.AutoSize = true;
            this.radioWpfColumns.Location = new System.Drawing.Point(16, 49);
            this.radioWpfColumns.Name = "radioWpfColumns";
            this.radioWpfColumns.Size = new System.Drawing.Size(138, 17);
            this.radioWpfColumns.TabIndex = 1;
            this.radioWpfColumns.Text = "poz. WPF w kolumnach";
            this.radioWpfColumns.UseVisualStyleBackColor = true;
            this.radioWpfColumns.CheckedChanged += new System.EventHandler(this.radioWpfColumns_CheckedChanged);
            // 
            // radioWpfRows
            // 
            this.radioWpfRows.AutoSize = true;
            this.radioWpfRows.Checked = true;
            this.radioWpfRows.Location = new System.Drawing.Point(16, 17);
            this.radioWpfRows.Name = "radioWpfRows";
            this.radioWpfRows.Size = new System.Drawing.Size(133, 17);
            this.radioWpfRows.TabIndex = 0;
            this.radioWpfRows.TabStop = true;
            this.radioWpfRows.Text = "poz. WPF w wierszach";
            this.radioWpfRows.UseVisualStyleBackColor = true;
            this.radioWpfRows.CheckedChanged += new System.EventHandler(this.radioWpfRows_CheckedChanged);
            // 
            // WpfForecastOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "WpfForecastOptionsControl";
            this.Size = new System.Drawing.Size(288, 329);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ColumnsReportSettings.ResumeLayout(false);
            this.ColumnsReportSettings.PerformLayout();
            this.PrintLayoutSettings.ResumeLayout(false);
            this.PrintLayoutSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
