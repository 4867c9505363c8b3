/*
 * Renders an expense row model as a table, either as HTML through HtmlGeneratorCommonHelper or as
 * XML through XmlGeneratorCommonHelper. Both paths use the same
 * TableGeneratorHtmlIncomeAndExpense, the same expense header and footer texts, and the
 * configuration given at construction, so only the helper differs between the outputs. The public
 * HTML method can put a title element above the table.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHTML;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Expense;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeStatement.Html;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Html
{
    public class ExpenseTableHtmlComposition
    {
        IStatementConfiguration configuration;

        public ExpenseTableHtmlComposition(IStatementConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public XElement GetHtmlReport(ModelCommonView.ExpenseIncomeDetailsDataModel reportViewModel, string _reportTitle)
        {
            var report = GetHtmlReport(reportViewModel);
            // A null or empty title returns the table alone. Otherwise a div holds the title
            // element first and the table second.
            if (string.IsNullOrEmpty(_reportTitle))
            {
                return report;
            }
            var elem = new XElement("div");
            var h1 = HtmlGeneratorCommonHelper.GetReportTitleElement(_reportTitle);
            elem.Add(h1);
            elem.Add(report);
            return elem;
        }

        private XElement GetHtmlReport(ModelCommonView.ExpenseIncomeDetailsDataModel reportViewModel)
        {
            HtmlGeneratorCommonHelper htmlGeneratorCommonHelper = new HtmlGeneratorCommonHelper();
            var headerText = GetTableColumnText();
            TableGeneratorHtmlIncomeAndExpense gen = new TableGeneratorHtmlIncomeAndExpense(headerText, htmlGeneratorCommonHelper,configuration );
            return gen.GetTable(reportViewModel);
        }

      
        public XElement GetVELVENEXReport(ModelCommonView.ExpenseIncomeDetailsDataModel reportViewModel)
        {
            var headerText = GetTableColumnText();
            // The XML helper replaces the HTML helper here, while the table generator and the
            // header texts stay the same.
            XmlGeneratorCommonHelper htmlGeneratorCommonHelper = new XmlGeneratorCommonHelper();
            TableGeneratorHtmlIncomeAndExpense gen = new TableGeneratorHtmlIncomeAndExpense(headerText, htmlGeneratorCommonHelper, configuration);
            return gen.GetTable(reportViewModel);
        }

        /// <summary>
        /// The header texts are fixed strings; only the footer comes from the shared
        /// ReportColumnsName constant.
        /// </summary>
        private IncnomeAndExpenseTableHeaderText GetTableColumnText()
        {
            return new IncnomeAndExpenseTableHeaderText()
            {
                ExecutionHeaderText = "Wykonanie wydatków ogółem z tego:",
                PlanHeaderText = "Plan wydatków ogółem z tego:",
                FooterSummaryText = ReportColumnsName.WydatkiOgolem,
            };
        }
    }

}
