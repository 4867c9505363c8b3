/*
 * Renders an income row model as a table, either as HTML through HtmlGeneratorCommonHelper or as
 * XML through XmlGeneratorCommonHelper. It uses the same TableGeneratorHtmlIncomeAndExpense as the
 * expense composition and differs from it only in the header and footer texts it supplies. The
 * HTML method can place a title element above the table.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHTML;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeStatement.Html;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Html
{
    public class IncomeTableHtmlComposition
    {
        private IStatementConfiguration configuration;

        public IncomeTableHtmlComposition(IStatementConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public XElement GetHtmlReport(ModelCommonView.ExpenseIncomeDetailsDataModel reportViewModel,string title)
        {

            XElement report = GetHtmlReport(reportViewModel);
            // A null or empty title returns the bare table. Any other title is placed before the
            // table inside a new div.
            if (string.IsNullOrEmpty(title))
            {
                return report;
            }
            var elem = new XElement("div");
            var h1 =HtmlGeneratorCommonHelper.GetReportTitleElement(title);
            elem.Add(h1);
            elem.Add(report);
            return elem;

        }

        private  XElement GetHtmlReport(ModelCommonView.ExpenseIncomeDetailsDataModel reportViewModel)
        {
            HtmlGeneratorCommonHelper htmlGeneratorCommonHelper = new HtmlGeneratorCommonHelper();
            var headerText = GetTableColumnText();
            TableGeneratorHtmlIncomeAndExpense gen = new TableGeneratorHtmlIncomeAndExpense(headerText, htmlGeneratorCommonHelper,configuration );
            return gen.GetTable(reportViewModel);
        }

        public XElement GetVELVENEXReport(ModelCommonView.ExpenseIncomeDetailsDataModel reportViewModel)
        {
            var headerText = GetTableColumnText();
            // Swapping in the XML helper is the only difference from the HTML path.
            XmlGeneratorCommonHelper htmlGeneratorCommonHelper = new XmlGeneratorCommonHelper();
            TableGeneratorHtmlIncomeAndExpense gen = new TableGeneratorHtmlIncomeAndExpense(headerText, htmlGeneratorCommonHelper,configuration );
            return gen.GetTable(reportViewModel);
        }

        private IncnomeAndExpenseTableHeaderText GetTableColumnText()
        {
            // Unlike the expense composition, all three texts here are literals, including the
            // footer.
            return new IncnomeAndExpenseTableHeaderText()
            {
                ExecutionHeaderText = " wykonanie ogółem z tego:",
                PlanHeaderText = "plan ogółem, z tego:",
                FooterSummaryText = "Dochody ogółem"
            };
        }
    }
}
