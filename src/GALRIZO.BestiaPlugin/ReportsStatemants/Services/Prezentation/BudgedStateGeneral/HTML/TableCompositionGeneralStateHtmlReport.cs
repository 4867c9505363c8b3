/*
 * Assembles the HTML form of the general-state report as one div. The div holds three line breaks,
 * then three titled sections in a fixed order: the budget realization table, the income table and
 * the expense table. All tables are built through an HtmlGeneratorCommonHelper created in the
 * constructor. The configuration passed in goes to the table generators, which use it to format
 * percentages.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.GeneralState;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.HTML
{
	public class TableCompositionGeneralStateHtmlReport
	{
		private IGeneralStateReportHeaderTextFormater headerTextFormater;
		private IGeneratorCommonHelper htmlgenerator;

		/// <summary>
		/// Public and settable, so a value assigned after construction is the one used by the next
		/// GetHtmlReport call.
		/// </summary>
		public IStatementConfiguration configuration { get; set; }

		public TableCompositionGeneralStateHtmlReport(IGeneralStateReportHeaderTextFormater headerGenerator, IStatementConfiguration configuration)
		{
			this.headerTextFormater = headerGenerator;
			this.configuration = configuration;
			this.htmlgenerator = new HtmlGeneratorCommonHelper();
		}

		public XElement GetHtmlReport(GeneralStateReportViewModel model)
		{
			XElement divElement = new XElement("div");

			divElement.Add(new XElement("br"));

			divElement.Add(new XElement("br"));
			divElement.Add(new XElement("br"));

			XElement title1 = new XElement("div", "I. Realizacja budżetu w złotych");
			divElement.Add(title1);

			// The budget table generator receives the configuration per call rather than in its
			// constructor.
			var budgedTableHtmlGenerator = new TableHtmlGeneratorBudgetRealization(htmlgenerator);
			var budgedTable = budgedTableHtmlGenerator.GetHtmlTable(model, configuration);
			divElement.Add(budgedTable);
			divElement.Add(new XElement("br"));

			// One generator instance serves both the income and expense tables. Its table-type
			// argument chooses the data rows and the last column heading on each call, so the two
			// calls can share it.
			var incomeTableHtmlGenerator = new TableHtmlGeneratorExpenseIncomeRealization(configuration, htmlgenerator);
			XElement title2 = new XElement("div", "II. Realizacja dochodów w złotych");
			divElement.Add(title2);

			var incomeTable = incomeTableHtmlGenerator.GetHtmlTable(model, GeneralStateCommonTableNames.Income);
			divElement.Add(incomeTable);
			// A break separates the income table from the next title, while the expense table ends
			// the div with no trailing break.
			divElement.Add(new XElement("br"));

			XElement title3 = new XElement("div", "III. Realizacja wydatków w złotych");
			divElement.Add(title3);

			var expenseTable = incomeTableHtmlGenerator.GetHtmlTable(model, GeneralStateCommonTableNames.Expense);
			divElement.Add(expenseTable);

			return divElement;
		}
	}
}
