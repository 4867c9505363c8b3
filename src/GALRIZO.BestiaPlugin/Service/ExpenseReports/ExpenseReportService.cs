/*
 * Chooses between a vertical and a horizontal expense report builder from ReportFormatVertical in
 * the options. Each request goes to a newly created builder that gets the same list of positions.
 * Across calls this instance keeps only that list and isLandscape. A horizontal request sets
 * isLandscape to true so callers can ask IsLandscape afterwards, while vertical requests leave it
 * as it was.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports
{
    public class ExpenseReportService : IWizardReportServiceGenerator
    {
        private List<BudgedPosition> incomePositionForReport;
        /// <summary>
        /// Starts false and is only ever set to true, so after any horizontal report from this
        /// instance IsLandscape keeps returning true.
        /// </summary>
        private bool isLandscape = false;
        /// <summary>
        /// Passed as the report name to both builders by GetReportWithDefaultTitle.
        /// </summary>
        private string reportName = "Raport wydatków";

        public ExpenseReportService(List<BudgedPosition> incomePositionForReport)
        {
            this.incomePositionForReport = incomePositionForReport;
        }
         
        public XElement GetReportWithDefaultTitle(IGenerateReportFormOptionsExpense reportOptions)
        {
            if (reportOptions.ReportFormatVertical)
            {
                var expReport = new ExpenseReportVerticalService(incomePositionForReport);
                return expReport.GetReportHtml(reportOptions, reportName);
            }
            else
            {
                isLandscape = true;

                var exreport = new ExpenseReportHorizontalService(incomePositionForReport);
                return exreport.GetHtmlReportWithTableTitle(reportOptions, reportName);
            }
        }

        /// <summary>
        /// The as-cast yields null for options of any other type, and that becomes an
        /// ArgumentException here before any builder is created.
        /// </summary>
        public List<XElement> GetReportVELVENEX(object options)
        {
            IGenerateReportFormOptionsExpense option = options as IGenerateReportFormOptionsExpense;
            if (option == null)
            {
                throw new ArgumentException("Nie przekazano konfiguracji raportu wydatków");
            }

            if (option.ReportFormatVertical)
            {
                var expReport = new ExpenseReportVerticalService(incomePositionForReport);
                return expReport.GetReportVELVENEX(option);
            }
            else
            {
                isLandscape = true;

                var exreport = new ExpenseReportHorizontalService(incomePositionForReport);
                return exreport.GetReportVELVENEX(option);
            }
        }

        public object GetWizardHtmlReport(object options)
        {
            IGenerateReportFormOptionsExpense option = options as IGenerateReportFormOptionsExpense;

            if (option.ReportFormatVertical)
            {
                return new ExpenseReportVerticalService(incomePositionForReport).GetWizardHtmlReport(option);
            }
            else
            {
                isLandscape = true;
                var exreport = new ExpenseReportHorizontalService(incomePositionForReport);
                // The horizontal builder receives the original options object rather than the cast
                // option used in the vertical branch.
                return exreport.GetWizardHtmlReport(options);
            }
        }

        /// <summary>
        /// Returns the List&lt;XElement&gt; from GetReportVELVENEX typed as object, so the same
        /// ArgumentException applies to options of the wrong type.
        /// </summary>
        public object GetWizardVELVENEXReport(object options)
        {
            return GetReportVELVENEX(options);
        }

        public bool IsLandscape()
        {
            return isLandscape;
        }
    }
}
