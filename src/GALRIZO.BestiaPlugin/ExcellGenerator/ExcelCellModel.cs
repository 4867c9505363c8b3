/*
 * A cell model that adds itself to its owning row when built with one, and starts left-aligned
 * unless a format is passed. Its Row is taken from the row's RowIndex. ExcelProcessor uses
 * ColumnNumber, the merge spans, Amount and Width to place and style the worksheet cell.
 */
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ExcellGenerator
{
	/// <summary>
	/// Model dla pojedyńczej komórki wewnątrz wiersza (TableRow) Stanowi==> komórkę
	/// (Cell) w Tabeli (Table)
	/// </summary>
	public class ExcelCellModel : ReportElementModel
	{
		public ExcelCellModel()
		{
			Format = TableColumnFormatOptions.GetColumnAlignLeft(true);
		}

		/// <summary>
		/// tableRow must not be null, since it is used to add this cell. Every cell built this way
		/// is therefore already in its row's list.
		/// </summary>
		public ExcelCellModel(ExcelRowModel tableRow, int colNum = 0) : this()
		{
			ColumnNumber = colNum;
			TableRow = tableRow;
			TableRow.Add(this);
		}

		/// <summary>
		/// Runs the row constructor first, so the cell is registered before its default format is
		/// replaced.
		/// </summary>
		public ExcelCellModel(ExcelRowModel tableRow, TableColumnFormatOptions format, int colNum = 0) : this(tableRow, colNum)
		{
			Format = format;
		}

		public FormatColumnType FormatColumnType { get; set; }

		public int Row
		{
			get
			{
				// A cell without a row reports row 0.
				if (TableRow != null)
					return TableRow.RowIndex;
				return 0;
			}
		}

		public int ColumnNumber { get; set; }

		public ExcelRowModel TableRow { get; set; }

		public string Text { get; set; }

		public int MargeCells { get; set; }

		public int MargeRows { get; set; }

		public object Amount { get; internal set; }

		public object Width { get; internal set; }
	}
}
