/*
 * Carries the report model that the table generator renders: a list of per-division item models
 * and one summary row. Both start as empty instances, and their setters replace them with whatever
 * value is given.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
	public class ExpenseAdvancedMode
	{
		private List<ExpenseAdvancedDivisionItemModel> modelItems = new List<ExpenseAdvancedDivisionItemModel>();
		private ExpenseAdvancedModelSummary summaryRow = new ExpenseAdvancedModelSummary();

		public List<ExpenseAdvancedDivisionItemModel> DivisionItems
		{
			get
			{
				return modelItems;
			}
			set
			{
				modelItems = value;
			}
		}

		public ExpenseAdvancedModelSummary SummaryRow
		{
			get
			{
				return summaryRow;
			}
			set
			{
				summaryRow = value;
			}
		}
	}
}
