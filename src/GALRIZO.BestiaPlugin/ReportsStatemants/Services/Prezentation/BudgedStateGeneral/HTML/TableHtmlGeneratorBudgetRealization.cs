/*
 * Renders the budget realization table. It has a centered header row, with an empty first cell
 * followed by plan, execution and percentage headings, then one four-cell row per item in the
 * model's GeneralItems. Cell values are formatted through XmlHelper and cells are built by the
 * injected helper. The same code therefore yields HTML or VELVENEX XML, depending on which helper
 * the caller passes in.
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
	public class TableHtmlGeneratorBudgetRealization
	{
		public IStatementConfiguration configuration {get;set;}
		private IGeneratorCommonHelper htmlGenerator;

		public TableHtmlGeneratorBudgetRealization(IGeneratorCommonHelper htmlgenerator)
		{
			this.htmlGenerator = htmlgenerator;
		}

		public XElement GetHtmlTable(GeneralStateReportViewModel model, IStatementConfiguration configuration )
		{
			// Stored first because GetReportRow reads this field, not a parameter, when it formats
			// the percentage cell.
			this.configuration = configuration;
			XElement table = htmlGenerator.CreateTable();
			table.Add(GetTableHeader());
			// An empty GeneralItems list gives a table with only the header row.
			foreach (var item in model.GeneralItems)
			{
				XElement tr = GetReportRow(item);
				table.Add(tr);
			}
			return table;
			}

		private XElement GetReportRow(GeneralReportModelItem item)
		{
			// Alignment per column: the name is left, the amounts are right, and the execution
			// percentage is centered. Each call creates new option objects, so rows never share
			// formatting state.
			var columnCenter = new TableColumnFormatOptions();
			var columnRight = TableColumnFormatOptions.GetColumnAlignRight(true);
			columnCenter.CellTextAligment = CellTextAligment.Center;
			var columnLeft = new TableColumnFormatOptions();
			columnLeft.CellTextAligment = CellTextAligment.Left;

			XElement tr = htmlGenerator.CreateRow();
			XElement td = htmlGenerator.CreateColumn(item.Name, columnLeft);
			XElement td2 = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision( item.Plan), columnRight);
			XElement td3 = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(item.Execution), columnRight);
			// Only ExecutionPercent is shown. This table has no share-of-total column, so
			// PercentGeneral goes unused here.
			XElement td4 = htmlGenerator.CreateColumn(XmlHelper.ValuePercentiageFormat(item.ExecutionPercent, configuration), columnCenter);
			tr.Add(td);
			tr.Add(td2);
			tr.Add(td3);
			tr.Add(td4);
			return tr;
		}


		private XElement GetTableHeader()
		{
			var columnOptions = new TableColumnFormatOptions();
			columnOptions.CellTextAligment = CellTextAligment.Center;

			XElement trHeader = htmlGenerator.CreateRow();
			// These four headings match the four cells that GetReportRow emits per item, so adding
			// a column means changing both places together.
			List<string> headerNames = new List<string> { "", "plan", "wykonanie", "% wyk.", };
			foreach (string name in headerNames)
			{
				XElement th = htmlGenerator.CreateColumn(name, columnOptions);
				trHeader.Add(th);
			}
			return trHeader;
		}
	}
}
