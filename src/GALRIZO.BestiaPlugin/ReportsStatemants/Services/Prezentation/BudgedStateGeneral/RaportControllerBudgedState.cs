/*
 * Entry point for the general-state report. Each public method recomputes the view model from the
 * package through the shared calculator. It then hands the model to a composition class built with
 * a header formatter for that same package. The HTML and wizard methods return the same div
 * element, while the XML method returns the VELVENEX paragraph.
 */
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.GeneralState;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.HTML;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
	public class RaportControllerBudgedState : IStatementHtmlGenerator
	{
		/// <summary>
		/// Created once per controller and reused by all three methods. It keeps no model between
		/// calls, so each call recalculates from the package.
		/// </summary>
		private CalculatorGeneralStateReportController calculator;

		public bool IsLandscape { get; set; }

		public RaportControllerBudgedState()
		{
			calculator = new CalculatorGeneralStateReportController();
		}

		public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
		{
			var model = calculator.GetReportModels(package);
			var htmlReportCreator = new TableCompositionGeneralStateHtmlReport(new GeneralStateReportHeaderTextFormater(package), configuration);
			return htmlReportCreator.GetHtmlReport(model);
		}

		public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
		{
			var model = calculator.GetReportModels(package);
			var htmlReportCreator = new TableCompositionGeneralStateVELVENEXReport(new GeneralStateReportHeaderTextFormater(package), configuration);
			return htmlReportCreator.GetReport(model);
		}

		/// <summary>
		/// Produces the same element as GetHtmlReportDefaultTitle, returned typed as object.
		/// </summary>
		public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
		{
			var model = calculator.GetReportModels(package);
			var htmlReportCreator = new TableCompositionGeneralStateHtmlReport(new GeneralStateReportHeaderTextFormater(package), configuration);
			return htmlReportCreator.GetHtmlReport(model);
		}
	}
}
