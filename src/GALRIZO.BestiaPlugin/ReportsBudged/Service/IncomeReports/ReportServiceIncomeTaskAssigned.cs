/*
 * Produces the income report for commissioned tasks for the report wizard, in both VELVENEX and
 * HTML form. Both forms delegate to ReportServiceIncome over the positions given at construction,
 * with the chapter/group column always switched on. The options argument supplies only one
 * setting, whether groups with a zero value are hidden. The HTML output gets a title element
 * placed before the report body.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports
{
    public class ReportServiceIncomeTaskAssigned : IWizardReportServiceGenerator
    {
        /// <summary>
        /// This holds the caller's list itself, not a copy, so changes the caller makes later show
        /// up in later reports.
        /// </summary>
        private List<BudgedPosition> positions1;

        public ReportServiceIncomeTaskAssigned(List<BudgedPosition> _positions)
        {
            positions1 = _positions;
        }

        /// <summary>
        /// The hide-zero-groups flag is resolved in three ways. A settings object supplies
        /// IncomeHideGroupWithZeroValue, a boxed bool is used as it is, and anything else,
        /// including null, leaves it false.
        /// </summary>
        public List<XElement> GenerateReportForTaskAssignedVELVENEX(object options)
        {
            var RS = new ReportServiceIncome(positions1);
            var budgetOptions = options as IReportTaskAssignedConfigurationSettings;
            bool HideReportWhenGroupEqZero = false;
            if (budgetOptions == null)
            {
                if (options is bool)
                {
                    HideReportWhenGroupEqZero = (bool)options;
                }
            }
            else
            {
                HideReportWhenGroupEqZero = budgetOptions.IncomeHideGroupWithZeroValue;
            }
            var xmlParts = new List<XElement>();

            // This is the instance whose output is returned. Each call builds it afresh from the
            // stored positions.
            var positions = new ReportServiceIncome(positions1);
            bool isShowChapterOrGroupColumnEnabled = true;
            xmlParts.AddRange(
                positions.GenerateReportTaksKindAndGroupByParagraphGroupTypeVelvenex(isShowChapterOrGroupColumnEnabled, HideReportWhenGroupEqZero));

            return xmlParts;
        }

        /// <summary>
        /// Unlike the VELVENEX variant, options must be IReportTaskAssignedConfigurationSettings.
        /// Anything else, including a bool, causes a NullReferenceException when the flag is read.
        /// </summary>
        public List<XElement> GenerateReportForTaskAssignedHTML(object options)
        {
            var settingOptions = options as IReportTaskAssignedConfigurationSettings;
            var RS = new ReportServiceIncome(positions1);

            var xmlParts = new List<XElement>();

            bool isShowChapterOrGroupColumnEnabled = true;
            // The title is added first, so it comes before every element of the report body in the
            // returned list.
            xmlParts.Add(HtmlGeneratorCommonHelper.GetReportTitleElement("Dochody zadania zlecone"));

            var reportBody = RS.GenerateReportTaksKindAndGroupByParagraphGroupTypeHtml(isShowChapterOrGroupColumnEnabled,
                settingOptions.IncomeHideGroupWithZeroValue);
            xmlParts.AddRange(reportBody);

            return xmlParts;
        }

        /// <summary>
        /// This is the wizard entry point for VELVENEX. It returns the list of XElement typed as
        /// object and passes the options through unchanged.
        /// </summary>
        public object GetWizardVELVENEXReport(object options)
        {
            return GenerateReportForTaskAssignedVELVENEX(options);
            
        }

        /// <summary>
        /// This is the wizard entry point for HTML. It carries the same options requirement as
        /// GenerateReportForTaskAssignedHTML.
        /// </summary>
        public object GetWizardHtmlReport(object options)
        {
            return GenerateReportForTaskAssignedHTML(options);
        }

        /// <summary>
        /// This generator always reports false, for every report it produces.
        /// </summary>
        public bool IsLandscape()
        {
            return false;
        }
    }
}
