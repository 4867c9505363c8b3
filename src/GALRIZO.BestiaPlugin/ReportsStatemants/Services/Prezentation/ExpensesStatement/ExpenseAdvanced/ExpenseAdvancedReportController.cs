/*
 * Builds the advanced expense report from a statement package as either an HTML or an XML table.
 * GetReportModel takes every position, filters them through the expense filter and tags them with
 * classification units for the expense element type. It then hands them to the calculator service.
 * Both output paths render that model with the same table generator and differ only in the helper
 * they pass, each set to font size 8. The titled variant also wraps the HTML table in a container
 * with a fixed report title.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
	public class ExpenseAdvancedReportController : IStatementHtmlGenerator
	{
		public bool IsLandscape { get; set; } = true;

		public const int DefaultVelvenexXmlFontSizeForExpenseReport = 8;

		private ExpenseAdvancedCalculatorService calculator;
		private ClasificationUnitForStatementPositionParagraphFilter clasificationUnitForStatementPositionFilter;
		private IReportDatasourceFilter positionfilter;

		private List<GALRIZO.BestiaPlugin.Model.Config.ParagrafGroupMappingItem> paragraphOptions;

		/// <summary>
		/// The same paragraph options list goes to the calculator service, which builds the model
		/// used by every output method.
		/// </summary>
		public ExpenseAdvancedReportController(List<GALRIZO.BestiaPlugin.Model.Config.ParagrafGroupMappingItem> paragraphOptions)
		{
			this.paragraphOptions = paragraphOptions;

			calculator = new ExpenseAdvancedCalculatorService(paragraphOptions);
			clasificationUnitForStatementPositionFilter = new ClasificationUnitForStatementPositionParagraphFilter();
			positionfilter = new ExpenseFilterService();
		}


		public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
		{
			return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(
				GetHtmlReportTable(package, configuration), "Raport wydatki");
		}

		private XElement GetHtmlReportTable(StatementPackage package, IStatementConfiguration configuration)
		{
			// The helper's font size is set before the generator receives it, so the table is
			// rendered at that size.
			HtmlGeneratorCommonHelper htmlGeneratorCommonHelper = new HtmlGeneratorCommonHelper();
			htmlGeneratorCommonHelper.FontSize = DefaultVelvenexXmlFontSizeForExpenseReport;

			var reportModel = GetReportModel(package);

			ExpenseStatementTableHtmlGenerator tab = new ExpenseStatementTableHtmlGenerator(configuration, htmlGeneratorCommonHelper);
			return tab.GetTable(reportModel);
		}

		private ExpenseAdvancedMode GetReportModel(StatementPackage package)
		{
			List<StatementPosition> allPositions = package.GetAllPositions();

			// The second argument is passed as null for this report.
			var positions = positionfilter.GetPositons(allPositions, null);
			// Classification units are added to the filtered list before it reaches the
			// calculator, so anything added to those positions is present during the calculation.
			clasificationUnitForStatementPositionFilter.AddClasUnitToParType(positions, ElementType.Expenses );

			var report = calculator.GetReportModel(positions);
			return report;
		}


		/// <summary>
		/// Returns the same table as the titled report but without the title container, typed as
		/// object.
		/// </summary>
		public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
		{
			var html = GetHtmlReportTable(package, configuration);

			return html;
		}

		public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
		{
			XmlGeneratorCommonHelper xmlGeneratorCommonHelper = new XmlGeneratorCommonHelper();
			xmlGeneratorCommonHelper.FontSize = DefaultVelvenexXmlFontSizeForExpenseReport;
			xmlGeneratorCommonHelper.FontSize = DefaultVelvenexXmlFontSizeForExpenseReport;

			ExpenseAdvancedMode reportModel = GetReportModel(package);

			// The HTML table generator also produces the XML output; the XML helper it is given
			// determines how the elements are written.
			ExpenseStatementTableHtmlGenerator tab = new ExpenseStatementTableHtmlGenerator(configuration, xmlGeneratorCommonHelper);
			XElement tableElement = tab.GetTable(reportModel);

			return tableElement;
		}

	}
}
