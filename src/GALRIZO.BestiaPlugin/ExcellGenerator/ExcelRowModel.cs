using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ExcellGenerator
{
	/// <summary>
	/// Jeden wiersz arkusza: komórki w kolejności kolumn. Komórka dodaje się sama do wiersza w swoim
	/// konstruktorze, a RenumerateCells nadaje kolumny według tej kolejności.
	/// </summary>
	public class ExcelRowModel
	{
		public List<ExcelCellModel> Cells { get; } = new List<ExcelCellModel>();

		/// <summary>
		/// Wiersz arkusza (od 0), nadawany przez ExcelRowsModel.RenumerateRows.
		/// </summary>
		public int RowIndex { get; set; }

		/// <summary>
		/// Wysokość wiersza; 0 zostawia wysokość dopasowaną do treści.
		/// </summary>
		public double RowCustomHeight { get; set; }

		public void Add(ExcelCellModel cell)
		{
			Cells.Add(cell);
		}

		/// <summary>
		/// Numeruje kolumny komórek od 0 w kolejności dodania.
		/// </summary>
		public ExcelRowModel RenumerateCells()
		{
			for (int i = 0; i < Cells.Count; i++)
			{
				Cells[i].ColumnNumber = i;
			}
			return this;
		}
	}
}
