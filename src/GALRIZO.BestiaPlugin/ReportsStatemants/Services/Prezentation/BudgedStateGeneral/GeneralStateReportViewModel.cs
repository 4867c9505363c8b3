/*
 * Holds the computed data for the general-state report. The general table rows are kept as a list.
 * The income and expense models are flattened on demand into three rows each, in a fixed order
 * that the table generators depend on.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
	public class GeneralStateReportViewModel
	{
		public Calculator.BudgedRealizationModel IncomeModel { get; set; }
		public Calculator.BudgedRealizationModel ExpenseModel { get; set; }

		private List<GeneralReportModelItem> generalitems = new List<GeneralReportModelItem>();

		public List<GeneralReportModelItem> GeneralItems
		{
			// The field initializer means GeneralItems is an empty list rather than null until a
			// list is assigned. The setter replaces the list instance instead of copying into it.
			get { return generalitems; }
			set { generalitems = value; }  
		}
		private List<GeneralReportModelItem> expenseitems = new List<GeneralReportModelItem>() ;
		private List<GeneralReportModelItem> incomeitems = new List<GeneralReportModelItem>() ;

		public List<GeneralReportModelItem> ExpenseModelToList()
		{
			var expenseList = new List<GeneralReportModelItem>();
			// A missing model gives an empty list, so that section's table gets only its header
			// row and no data rows.
			if (ExpenseModel == null)
				return expenseList;
			// The order matters: the general row goes first because the income and expense table
			// generator shows x instead of a share percentage in the first row.
			expenseList.Add(ExpenseModel.GenralRow);
			expenseList.Add(ExpenseModel.AssetsRow);
			expenseList.Add(ExpenseModel.CurrentRow);
			return expenseList;
		}

		/// <summary>
		/// Mirrors ExpenseModelToList for the income side, with the same null handling and the same
		/// row order.
		/// </summary>
		public List<GeneralReportModelItem> IncomeModelToList()
		{
			var incomeItem = new List<GeneralReportModelItem>();
			if (IncomeModel == null)
				return incomeItem;
			incomeItem.Add(IncomeModel.GenralRow);
			incomeItem.Add(IncomeModel.AssetsRow);
			incomeItem.Add(IncomeModel.CurrentRow);

			return incomeItem;
		}

	}
	public class GeneralReportModelItem
	{
		public string Name { get; set; }
		public decimal Plan { get; set; }
		public decimal Execution { get; set; }
		public decimal ExecutionPercent { get; set; }
		public decimal PercentGeneral { get; set; }
	}
}
