/*
 * Renders either the income or the expense realization table from the view model, chosen by a
 * table-type argument. The type picks both the data rows, from IncomeModelToList or
 * ExpenseModelToList, and the heading of a fifth column showing each row's share of the total. The
 * heading text is stored in a field before GetTableHeader reads it, so GetHtmlTable has to set
 * that field first. The first data row shows x in the share column. Later rows show the formatted
 * PercentGeneral, or an empty cell when it is exactly zero.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.HTML
{
	public class TableHtmlGeneratorExpenseIncomeRealization
	{
		public const string ExpenseColumnTitle = " % do wydatków ogółem";
		public const string IncomeColumnTitle =  " % do dochodów ogółem";
		public IStatementConfiguration configuration { get; set; }
		IGeneratorCommonHelper htmlGenerator;
		/// <summary>
		/// Holds per-call state: it is set anew by each GetHtmlTable call, which lets one instance
		/// build the income table and then the expense table in turn.
		/// </summary>
		private string _columnHeaderName;

		public TableHtmlGeneratorExpenseIncomeRealization(IStatementConfiguration statementConfiguration, IGeneratorCommonHelper _htmlgenerator)
		{
			this.configuration = statementConfiguration;
			htmlGenerator = _htmlgenerator;
		}

		public XElement GetHtmlTable(GeneralStateReportViewModel modelItems, GeneralStateCommonTableNames tableType)
		{
			List<GeneralReportModelItem> dataSource = GetDataSource(modelItems,tableType);
			// Runs after GetDataSource, which also assigns this field, and before GetTableHeader
			// reads it. For Expense both give the expense title; for any other value both give the
			// income title.
			_columnHeaderName = GetLastTableColumnName(tableType);
			XElement table = htmlGenerator.CreateTable();
			table.Add(GetTableHeader());
			// Cleared after the first item, so only the first list entry, the general row in the
			// view model's order, gets the x marker.
			bool isFirstRow = true;
			foreach (var item in dataSource)
			{
				
				XElement tr = GetReportRow(item, isFirstRow);
				table.Add(tr);
				isFirstRow = false;
			}
			return table;
		}

		

		List<GeneralReportModelItem> GetDataSource(GeneralStateReportViewModel modelItems, GeneralStateCommonTableNames tableName)
		{
			List<GeneralReportModelItem> dataSource = new List<GeneralReportModelItem> ();

			// Any value other than Expense, including Income, takes the income branch.
			if (tableName == GeneralStateCommonTableNames.Expense)
			{
				_columnHeaderName = ExpenseColumnTitle;
				dataSource = modelItems.ExpenseModelToList();
			}
			else
			{
				_columnHeaderName = IncomeColumnTitle;
				dataSource = modelItems.IncomeModelToList();
			}

			return dataSource;
		}

		string GetLastTableColumnName(GeneralStateCommonTableNames tableName)
		{
			string columnHeaderName = string.Empty;
			if ( tableName == GeneralStateCommonTableNames.Expense)
			{
				columnHeaderName = ExpenseColumnTitle;
			}
			else
			{
				columnHeaderName = IncomeColumnTitle;
			}

			return columnHeaderName;
		}
		/// <summary>
		/// Cells one to four are built the same way as in the budget table. The fifth cell holds
		/// the row's share of the total.
		/// </summary>
		private XElement GetReportRow(GeneralReportModelItem item, bool isFirstRow)
		{
			var columnCenter = new TableColumnFormatOptions();
			columnCenter.CellTextAligment = CellTextAligment.Center;
			var columnRight = TableColumnFormatOptions.GetColumnAlignRight(true);
			var columnLeft = new TableColumnFormatOptions();
			columnLeft.CellTextAligment = CellTextAligment.Left;

			XElement tr = htmlGenerator.CreateRow();
			XElement td = htmlGenerator.CreateColumn(item.Name, columnLeft);
			XElement td2 = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(item.Plan), columnRight);
			XElement td3 = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(item.Execution), columnRight);
			XElement td4 = htmlGenerator.CreateColumn(XmlHelper.ValuePercentiageFormat(item.ExecutionPercent, configuration), columnCenter);

			// The share is always computed and then replaced by x on the first row. Example: a
			// first row with PercentGeneral 40 still shows x.
			string executionSummaryValue = GetExecutionSummaryValue(item);
			if (isFirstRow)
				executionSummaryValue = "x";
			

			XElement td5 = htmlGenerator.CreateColumn(executionSummaryValue, columnCenter);
			tr.Add(td);
			tr.Add(td2);
			tr.Add(td3);
			tr.Add(td4);
			tr.Add(td5);
			return tr;
		}

		string GetExecutionSummaryValue(GeneralReportModelItem item)
		{
			
			var Proportion = XmlHelper.ValuePercentiageFormat(item.PercentGeneral, configuration);

			// An exact zero shows as an empty cell instead of a formatted zero. A value such as
			// 12.5 passes through ValuePercentiageFormat with the configuration.
			if(item.PercentGeneral == 0m)
				Proportion = string.Empty;

			return Proportion;
		}

		private XElement GetTableHeader()
		{
			var columnOptions = new TableColumnFormatOptions();
			columnOptions.CellTextAligment = CellTextAligment.Center;
			// Unlike the budget realization header, these headings are bold.
			columnOptions.IsBold = true;

			XElement trHeader = htmlGenerator.CreateRow();
			// _columnHeaderName must already hold the title at this point. It is the fifth
			// heading, matching td5 in GetReportRow.
			List<string> headerNames = new List<string> { "", "plan", "wykonanie", "% wyk.", _columnHeaderName };
			foreach (string name in headerNames)
			{
				XElement th = htmlGenerator.CreateColumn(name, columnOptions);
				trHeader.Add(th);
			}
			return trHeader;
		}
	}
}
