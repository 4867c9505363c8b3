using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ExcellGenerator
{
	/// <summary>
	/// Wiersze arkusza w kolejności, w jakiej trafią do arkusza.
	/// </summary>
	public class ExcelRowsModel : List<ExcelRowModel>
	{
		/// <summary>
		/// Numeruje wiersze od 0 w kolejności listy.
		/// </summary>
		public ExcelRowsModel RenumerateRows()
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].RowIndex = i;
			}
			return this;
		}
	}
}
