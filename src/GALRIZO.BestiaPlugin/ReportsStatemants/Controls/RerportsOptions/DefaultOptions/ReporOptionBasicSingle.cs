/*
 * Options panel with one chapter-summing checkbox for a single statement report. The constructor
 * creates a new ChapterAndDivisionSumaryOptions and shows its SumChapter on the checkbox. The
 * CheckedChanged handler then keeps that same object in step with the box. GetConfiguration
 * returns the object. GetOptionsCollection places it into the slot of the shared
 * StOptionsCollection chosen by the report mode and returns that collection.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.DefaultOptions
{
    public partial class ReporOptionBasicSingle : UserControl , IReportStatementConfigurationControll
    {
        StatementReportSingleMode reportType;
        protected ChapterAndDivisionSumaryOptions options;
        protected StOptionsCollection spOptionsCollection;

        public ReporOptionBasicSingle(StOptionsCollection spOptionsCollection,StatementReportSingleMode reportType)
        {
            options = new ChapterAndDivisionSumaryOptions();
            this.spOptionsCollection = spOptionsCollection;
            // options is created before this so that setting Checked below finds a non-null
            // object, because that assignment raises CheckedChanged whenever the value differs.
            InitializeComponent();
            chbChapterSummary.Checked = options.SumChapter;
            this.reportType = reportType;
        }

        public bool IsValid()
        {
            return true;
        }

        public void Setup(List<StatementPosition> positions)
        {

        }
        private void chbChapterSummary_CheckedChanged(object sender, EventArgs e)
        {
            options.SumChapter = chbChapterSummary.Checked;
        }

        public StOptionsCollection GetOptionsCollection()
        {
          

            // The collection passed to the constructor is changed in place and returned. For a
            // mode with no case, meaning any value other than these four, nothing is stored and
            // the collection comes back unchanged.
            switch (reportType)
            {
                case StatementReportSingleMode.Expense:
                    spOptionsCollection.ExenseBasicOptions = options;
                    break;
                case StatementReportSingleMode.Income:
                    spOptionsCollection.IncomeOptions = options;
                    break;
                case StatementReportSingleMode.IncomeCommissioned:
                    spOptionsCollection.IncomeCommisioned = options;
                    break;
                case StatementReportSingleMode.Grants:
                    spOptionsCollection.GrantsOptions = options;
                    break;
                default:
                    break;
            }

            return spOptionsCollection;
        }
        public object GetConfiguration()
        {
            options.SumChapter = chbChapterSummary.Checked;
            return options;
        }
    }
}
