using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// Позволяет использовать производной класс в перечислении GeneralTableUI_2_1_6_1_1.Export.GridViewToExcelExport(IEnumerable<IGridViewToExcelExportSupport> grids)
	/// </summary>
	public interface IGridViewToExcelExportSupport
	{
		/// <summary>
		/// Returns the grid view whose rows are exported to the spreadsheet.
		/// </summary>
		GridView GetGridView();
	}
}
