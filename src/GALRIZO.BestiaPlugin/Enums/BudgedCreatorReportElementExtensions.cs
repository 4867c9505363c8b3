/*
 * Maps each BudgedReportSingleMode that has a case onto its BudgedCreatorReportElement. Any other
 * mode yields None.
 */
namespace GALRIZO.BestiaPlugin.Enums
{
	internal static class BudgedCreatorReportElementExtensions
	{
		public static BudgedCreatorReportElement GetBudgedCreatorReportElement(this BudgedReportSingleMode singleMode)
		{
			switch (singleMode)
			{
				case BudgedReportSingleMode.AlcolohPrograme:
					return BudgedCreatorReportElement.AlcoholPrograme;
				// AssignedTaskIncomeExpense maps to AssignedTaskVariantII rather than to an
				// element with a matching name.
				case BudgedReportSingleMode.AssignedTaskIncomeExpense:
					return BudgedCreatorReportElement.AssignedTaskVariantII;
				case BudgedReportSingleMode.CapitalExpenditures:
					return BudgedCreatorReportElement.CapitalExpenditures;
				case BudgedReportSingleMode.Expense:
					return BudgedCreatorReportElement.Expense;
				case BudgedReportSingleMode.Income:
					return BudgedCreatorReportElement.Income;
				case BudgedReportSingleMode.RevenueExpenditaries:
					return BudgedCreatorReportElement.RevenueExpenditaries;
			}
			// Reached for any enum value without a case above, so callers get None instead of an
			// exception.
			return BudgedCreatorReportElement.None;
		}
	}
}
