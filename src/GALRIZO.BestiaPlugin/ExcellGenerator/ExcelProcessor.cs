/*
 * Writes row models into an Aspose.Cells worksheet. For each cell it widens the tracked column
 * sizes, sets the value, merges any span, and applies borders, wrapping, indent, alignment, number
 * format and bold. After all cells, rows are auto-fitted with merged cells included. Rows with a
 * custom height then get that height, so it overrides the auto-fit.
 */
using Aspose.Cells;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ExcellGenerator
{
	public class ExcelProcessor
	{
		/// <summary>
		/// columnSizes is changed in place. It needs an entry for every column whose cell has a
		/// positive Width.
		/// </summary>
		internal void GenerateExcel(Worksheet worksheet, ExcelRowsModel rows, int[] columnSizes)
		{
			foreach (var row in rows)
			{
				foreach (var cell in row.Cells)
				{
					if (cell.Width.IsNotNull() && cell.Width.ToInt() > 0)
					{
						// Sizes only grow: a size of 10 with a cell width of 15 becomes 15, while
						// a width of 8 leaves 10.
						if (columnSizes[cell.ColumnNumber] < cell.Width.ToInt())
							columnSizes[cell.ColumnNumber] = cell.Width.ToInt();
					}

					var c = worksheet.Cells[cell.Row, cell.ColumnNumber];
					var st = c.GetStyle();
					st.VerticalAlignment = TextAlignmentType.Top;
					st.Number = ((object)cell.FormatColumnType).ToInt();
					// Amount, when set, takes priority over Text as the cell value.
					if (cell.Amount.IsNotNull())
						c.Value = cell.Amount;
					else
						c.Value = cell.Text;

					if (cell.MargeCells > 0 || cell.MargeRows > 0)
					{
						// A span given in one direction gets 1 in the other, so MargeCells 3 with
						// MargeRows 0 merges one row across three columns, starting at this cell.
						if (cell.MargeRows == 0)
							cell.MargeRows = 1;
						if (cell.MargeCells == 0)
							cell.MargeCells = 1;

						worksheet.Cells.CreateRange(c.Row, c.Column, cell.MargeRows, cell.MargeCells).Merge();
					}

					for (var index = 0; index < columnSizes.Length; index++)
					{
						worksheet.Cells.SetColumnWidth(index, columnSizes[index]);
					}

					st.Borders[BorderType.LeftBorder].LineStyle =
						cell.Format.Borders.Left ? CellBorderType.Thin : CellBorderType.None;
					st.Borders[BorderType.RightBorder].LineStyle =
						cell.Format.Borders.Right ? CellBorderType.Thin : CellBorderType.None;
					st.Borders[BorderType.TopBorder].LineStyle =
						cell.Format.Borders.Top ? CellBorderType.Thin : CellBorderType.None;
					st.Borders[BorderType.BottomBorder].LineStyle =
						cell.Format.Borders.Bottom ? CellBorderType.Thin : CellBorderType.None;

					st.IsTextWrapped = cell.Format.IsWrapText;
					st.IndentLevel = cell.Format.IndentLevel;
					st.HorizontalAlignment = ConvertFormating(cell.Format.CellTextAligment);
					if (cell.Amount.IsNotNull())
					{
						if (cell.FormatColumnType == FormatColumnType.Money ||
							cell.FormatColumnType == FormatColumnType.Decimal2Presicion)
						{
							// Money and two-decimal amounts get a grouped two-decimal format, and
							// their column is made one unit wider than its tracked size, for
							// example 12 becomes 13. This extra width is set only on the worksheet
							// and is not kept in columnSizes.
							st.SetCustom("### ### ### ##0.00", true);

							var colNum = cell.ColumnNumber;
							var width = columnSizes.Length > colNum
								? columnSizes[colNum] + 1 : 0;
							// A column outside columnSizes gets width 0 and its width is left
							// unchanged.
							if (width > 0)
							{
								worksheet.Cells.SetColumnWidth(colNum, width);
							}
						}
					}

					st.Font.IsBold = cell.Format.IsBold;
					// The style read at the start is written back only here, so all changes above
					// take effect together.
					c.SetStyle(st);
				}
			}

			var opt = new AutoFitterOptions
			{
				AutoFitMergedCells = true
			};
			worksheet.AutoFitRows(opt);
			foreach (var row in rows)
			{
				if (row.RowCustomHeight > 0)
				{
					worksheet.Cells.SetRowHeight(row.RowIndex, row.RowCustomHeight);
				}
			}
		}

		private TextAlignmentType ConvertFormating(CellTextAligment cellTextAligment)
		{
			switch (cellTextAligment)
			{
				case CellTextAligment.Left: return TextAlignmentType.Left;
				case CellTextAligment.Center: return TextAlignmentType.Center;
				case CellTextAligment.Right: return TextAlignmentType.Right;
				// Any alignment other than the three listed falls back to Left.
				default: return TextAlignmentType.Left;
			}
		}
	}
}
