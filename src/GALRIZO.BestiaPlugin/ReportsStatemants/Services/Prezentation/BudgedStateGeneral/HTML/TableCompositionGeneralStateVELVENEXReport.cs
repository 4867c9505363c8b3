/*
 * Produces the same three-section report as the HTML composition, but as VELVENEX XML elements. An
 * outer paragraph unit holds three roman-numeral units, each carrying its numeral and title with
 * the matching table nested inside it. The tables come from the same generator classes used for
 * HTML, here driven by an XmlGeneratorCommonHelper. This keeps the table layout identical across
 * both outputs, while the element markup depends on the helper passed in.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.HTML
{
	public class TableCompositionGeneralStateVELVENEXReport
	{
		/// <summary>
		/// Builds every VELVENEX unit element in this class, including the outer paragraph and the
		/// header paragraph.
		/// </summary>
		private VELVENEXElementGenerator xmlGenerator = new VELVENEXElementGenerator();



		private IGeneralStateReportHeaderTextFormater headerTextFormater;
		private IGeneratorCommonHelper htmlgenerator;

		public IStatementConfiguration configuration { get; set; }

		public TableCompositionGeneralStateVELVENEXReport(IGeneralStateReportHeaderTextFormater headerGenerator, IStatementConfiguration configuration)
		{
			this.headerTextFormater = headerGenerator;
			this.configuration = configuration;
			this.htmlgenerator = new XmlGeneratorCommonHelper();
		}

		public XElement GetReport( GeneralStateReportViewModel model)
		{
			// The outer paragraph gets an empty number and title; only the inner units carry the
			// numbering I, II and III.
			var parag = this.xmlGenerator.GetVelvenexUnitElement("akapit", string.Empty, string.Empty);
			var unit1 = this.xmlGenerator.GetVelvenexUnitElement("cyfra-rzymska", "I", "Realizacja budżetu w złotych");
			parag.Add(unit1);

			var budgedTableHtmlGenerator = new TableHtmlGeneratorBudgetRealization(htmlgenerator);
			var budgedTable = budgedTableHtmlGenerator.GetHtmlTable(model, configuration);
			// Each table is added to its unit, not to the paragraph, so it nests under its
			// numbered heading.
			unit1.Add(budgedTable);

			var incomeTableHtmlGenerator = new TableHtmlGeneratorExpenseIncomeRealization(configuration, htmlgenerator);
			var unit2 = this.xmlGenerator.GetVelvenexUnitElement("cyfra-rzymska", "II", "Realizacja dochodów w złotych");
			parag.Add(unit2);

			var incomeTable = incomeTableHtmlGenerator.GetHtmlTable(model, GeneralStateCommonTableNames.Income);
			unit2.Add(incomeTable);

			// A line break sits between units II and III only, as a sibling of the units rather
			// than inside one.
			parag.Add(new XElement("br"));

			var unit3 = this.xmlGenerator.GetVelvenexUnitElement("cyfra-rzymska", "III", "Realizacja wydatków w złotych");
			parag.Add(unit3);

			var expenseTable = incomeTableHtmlGenerator.GetHtmlTable(model, GeneralStateCommonTableNames.Expense);
			unit3.Add(expenseTable);

			return parag;
		}

		/// <summary>
		/// Builds a header paragraph from the formatter's title, organization and date texts,
		/// separated by new-line elements from the helper. The texts are added as plain content in
		/// that order.
		/// </summary>
		private XElement GetReportHeaderTextAsVelvenexXml()
		{
			var paragHeader = this.xmlGenerator.GetVelvenexUnitElement("akapit", string.Empty, string.Empty);
			paragHeader.Add(headerTextFormater.GetTitle);
			paragHeader.Add(htmlgenerator.CreateNewLineElement());
			paragHeader.Add(headerTextFormater.GetOrganizationName);
			paragHeader.Add(htmlgenerator.CreateNewLineElement());
			paragHeader.Add(headerTextFormater.GetDate);
			return paragHeader;

		}

	}
}
