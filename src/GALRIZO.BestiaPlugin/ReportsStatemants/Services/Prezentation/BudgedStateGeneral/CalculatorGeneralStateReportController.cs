/*
 * Builds the view model for the general budget-state report from a statement package. All of the
 * package's positions are first narrowed by one filter. That same narrowed set then feeds three
 * calculations: one produces the general table rows, and two produce the income and expense
 * models. The income and expense models use one shared calculator type that differs only in the
 * filter object passed to its constructor.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.GeneralState;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
	public class CalculatorGeneralStateReportController
	{
		private DecimalPercentageCalculatorService percentageCalculator;
		private BudgedRealizationStateCreatorFilter filtersForReport;

		public CalculatorGeneralStateReportController()
		{
			this.percentageCalculator = new DecimalPercentageCalculatorService();
			this.filtersForReport = new BudgedRealizationStateCreatorFilter();
		}

		public GeneralStateReportViewModel GetReportModels(StatementPackage package)
		{
			var allPositions = package.GetAllPositions();
			var reportModel = new GeneralStateReportViewModel();

			// The filter gets null as its second argument. Every later step works on this narrowed
			// set only, never on allPositions directly.
			var mainPositions = filtersForReport.AttachmentGroupRB_Nds.GetPositons(allPositions, null);

			GeneralReportCalculatorFirstTable generalItem = new GeneralReportCalculatorFirstTable();
			// Whatever list the calculator returns replaces the empty list the view model starts
			// with.
			reportModel.GeneralItems =  generalItem.GetModelItemsForReportTable(mainPositions);

			// A fresh calculator is created for each side. The filter instance given here decides
			// which of the narrowed positions the income model reflects, and the expense block
			// below mirrors it with its own filter.
			var incomeReportModelCalculator = new BudgedStateIncomeExpense2Calculator2(new IncomeBudgedStateFilter());
			reportModel.IncomeModel = incomeReportModelCalculator.GetModel(mainPositions);

			var expenseReportModelCalculator = new BudgedStateIncomeExpense2Calculator2(new ExpenseBudgedStateFilter());
			reportModel.ExpenseModel = expenseReportModelCalculator.GetModel(mainPositions);

			return reportModel;
		}
	}
}
