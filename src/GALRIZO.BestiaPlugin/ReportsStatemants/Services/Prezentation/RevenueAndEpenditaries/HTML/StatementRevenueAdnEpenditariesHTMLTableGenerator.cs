/*
 * Builds the revenue and expenditure table from a list of report rows. It starts with a
 * right-aligned unit note spanning five columns and a bold centered header row. Then comes one row
 * per data item with its ordinal, name, plan, execution and execution percentage. Rows whose
 * symbol is D1 or D2 are rendered bold.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries.HTML
{
	public class StatementRevenueAdnEpenditariesHTMLTableGenerator : IStatementRevenueAdnEpenditariesTableGenerator
	{
		private IGeneratorCommonHelper generator;

		public IStatementConfiguration config { get; set; }

		public StatementRevenueAdnEpenditariesHTMLTableGenerator(IGeneratorCommonHelper htmlgenerator, IStatementConfiguration configuration)
		{
			this.generator = htmlgenerator;
			this.config = configuration;
		}

		public XElement GetTableContent(List<RevExoReportModel> reportData)
		{
			// Matches the five cells in each header and data row, and sets the span of the unit
			// note, so changing the column count means updating this value as well.
			int maxColumns = 5;
			XElement table = GetTable();
			XElement pageRow = generator.CreateRow();
			pageRow.Add(generator.CreateColumn("w złotych", TableColumnFormatOptions.GetColumnAlignRight(false), 0, maxColumns));
			table.Add(pageRow);
			XElement headerRow = GetTableHeader();
			table.Add(headerRow);

			// These three format objects are created once and reused for every row. IsBold is
			// reset at the top of each iteration, so one row's bold state is overwritten before
			// the next row's cells are built.
			var cellRightAlignment = TableColumnFormatOptions.GetColumnAlignRight(true);
			var cellLeftAlignment = TableColumnFormatOptions.GetColumnAlignLeftBold(true);
			var cellCenterFormatted = TableColumnFormatOptions.GetColumnCenter(true);

			foreach (var sourceRow in reportData)
			{
				bool isRowBold = IsRowDisplayedBold(sourceRow);
				cellCenterFormatted.IsBold = isRowBold;
				cellLeftAlignment.IsBold = isRowBold;
				cellRightAlignment.IsBold = isRowBold;

				XElement row = generator.CreateRow();

				XElement lp = generator.CreateColumn(sourceRow.Lp, cellCenterFormatted);
				row.Add(lp);

				XElement name = generator.CreateColumn(sourceRow.RowName, cellLeftAlignment);
				row.Add(name);

				// The plan and execution amounts go through the same two-decimal helper used by
				// the general-state tables, and the percentage through the configuration-aware
				// formatter.
				XElement planValue = generator.CreateColumn(XmlHelper.ValueToDoublePrecision(sourceRow.PlanValueP), cellRightAlignment);
				row.Add(planValue);

				XElement executionValue = generator.CreateColumn(XmlHelper.ValueToDoublePrecision( sourceRow.ExecutionValueW), cellRightAlignment);
				row.Add(executionValue);

				XElement executionPercent = generator.CreateColumn(XmlHelper.ValuePercentiageFormat(sourceRow.ExecutionPercent, config), cellCenterFormatted);
				row.Add(executionPercent);

				table.Add(row);
			}

			return table;

		}

		private bool IsRowDisplayedBold(RevExoReportModel item)
		{
			// The comparison is exact and case-sensitive; a null Symbol simply gives false.
			return item.Symbol == "D1" || item.Symbol == "D2";
		}

		private XElement GetTableHeader()
		{
			var columnOptions = new TableColumnFormatOptions();
			columnOptions.CellTextAligment = CellTextAligment.Center;
			columnOptions.IsBold = true;

			XElement trHeader = generator.CreateRow();

			XElement lp = generator.CreateColumn("Lp.", columnOptions);
			trHeader.Add(lp);

			XElement name = generator.CreateColumn("Nazwa", columnOptions);
			trHeader.Add(name);

			XElement plan = generator.CreateColumn("plan", columnOptions);
			trHeader.Add(plan);

			XElement execution = generator.CreateColumn("wykonanie", columnOptions);
			trHeader.Add(execution);

			XElement executionPercent = generator.CreateColumn("% wyk.", columnOptions);
			trHeader.Add(executionPercent);

			return trHeader;
		}

		/// <summary>
		/// Virtual so a subclass can change how the table element is created. GetTableContent calls
		/// it first and adds every row to its result.
		/// </summary>
		public virtual XElement GetTable()
		{
			return generator.CreateTable();
		}
	}
}
