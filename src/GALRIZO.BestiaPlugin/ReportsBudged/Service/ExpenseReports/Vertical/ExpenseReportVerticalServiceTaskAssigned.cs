/*
 * Produces the vertical expense report restricted to task kind Zlecone, in HTML or VELVENEX form,
 * by delegating to an ExpenseReportVerticalService built over the given positions. The paragraph
 * column is always requested but still has to pass the service's visibility check. Zero-value
 * group hiding comes from the caller's options.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Controls.Reports;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Service;

    public class ExpenseReportVerticalServiceTaskAssigned : IWizardReportServiceGenerator
    {
        private ReportsBudged.Service.ExpenseReports.Vertical.ExpenseReportVerticalService verticalService;

        public ExpenseReportVerticalServiceTaskAssigned(List<BudgedPosition> positions)
        {
            // The inner service keeps the positions. Each report call installs a fresh generator
            // there, so calls do not depend on one another.
            verticalService = new Vertical.ExpenseReportVerticalService(positions);
        }

        #region Velvenex

        public List<XElement> GetReportVelvenexTaskAssigned(bool hideZeroValueGroup)
        {
            bool showParagraphColumn = true;
            var resultTableList = new List<XElement>();
            // Yields a single table, since GenerateReportForBudgedVELVENEX returns a one-element
            // list.
            resultTableList.AddRange(verticalService.GenerateReportForBudgedVELVENEX(TaskKind.Zlecone, showParagraphColumn, hideZeroValueGroup));

            return resultTableList;
        }

        #endregion

        #region Html

        /// <summary>
        /// The output order is the line break, the title, then the Zlecone table.
        /// </summary>
        public List<XElement> GetReportHtmlTaskAssigned(bool notShowGroupsWithValueZeros)
        {
            bool showParagraphColumn = true;
            // HTML output puts a line break and a fixed title before the table. The VELVENEX variant
            // adds neither.
            var resultGeneratedElementList = new List<XElement>
                {
                    HtmlGeneratorCommonHelper.GetLineBreakElement(),
                    HtmlGeneratorCommonHelper.GetReportTitleElement("Wydatki - zadania zlecone")
                };

            resultGeneratedElementList.AddRange(verticalService.GenerateReportForBudgedHTML(TaskKind.Zlecone, showParagraphColumn, notShowGroupsWithValueZeros));

            return resultGeneratedElementList;
        }

        #endregion

        public object GetWizardHtmlReport(object options)
        {
            // The HTML path reads the task-assigned settings type, while the VELVENEX path reads the
            // general expense options. Each must be given the matching type.
            var taskAssignedOptions = options as IReportTaskAssignedConfigurationSettings;
            return this.GetReportHtmlTaskAssigned(taskAssignedOptions.NotShowGroupsWithValueZero);
        }

        public object GetWizardVELVENEXReport(object options)
        {
            var expenseOptions = options as IGenerateReportFormOptionsExpense;
            return this.GetReportVelvenexTaskAssigned(expenseOptions.NotShowGroupsWithValueZero);
        }

        public bool IsLandscape()
        {
            return false;
        }
    }
}
