using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ExcellGenerator
{
	/// <summary>
	/// Wiersz z samym tekstem (np. tytuł sekcji albo pusty odstęp) scalony na szerokość tabeli, bez
	/// obramowania.
	/// </summary>
	public class ExcelParagraphModel : ExcelRowModel
	{
		public ExcelParagraphModel(string text, int columnsCount, bool isBold)
		{
			var format = TableColumnFormatOptions.GetColumnAlignLeft(false);
			format.IsBold = isBold;
			new ExcelCellModel(this, format, 0) { Text = text, MargeCells = columnsCount };
		}
	}
}
