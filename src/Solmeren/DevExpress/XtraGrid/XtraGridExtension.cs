using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Solmeren.Common;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// Zestaw metod rozszerzających GridView
	/// </summary>
	public static class XtraGridExtension
	{
		/// <summary>
		/// Zwraca element zaznaczony w widoku
		/// </summary>
		/// <typeparam name="T">Typ elementów wyświetlanych w widoku</typeparam>
		/// <param name="view">Widok</param>
		/// <returns>Element zaznaczony w grid view</returns>
		public static T GetSelectedItem<T>(this GridView view)
		{
			// Only the first selected row is used. A null or empty selection returns default(T),
			// which is null for reference types.
			int[] selectedRows = view.GetSelectedRows();
			if (selectedRows == null || selectedRows.Count() == 0)
				return default(T);
			object row = view.GetRow(selectedRows[0]);
			if (row != null)
				return (T)row;
			else
				return default(T);
		}

		/// <summary>
		/// Zwraca lista elementów zaznaczonych w widoku
		/// </summary>
		/// <typeparam name="T">Typ elementów wyświetlanych w widoku</typeparam>
		/// <param name="view">Widok</param>
		/// <returns>Lista elementów zaznaczonych w grid view</returns>
		public static List<T> GetSelectedItems<T>(this GridView view)
		{
			List<T> ret = new List<T>();
			int[] selectedRows = view.GetSelectedRows();
			if (selectedRows == null || selectedRows.Count() == 0)
			{
				return ret;
			}
			foreach (int id in selectedRows)
			{
				object row = view.GetRow(id);
				// A null row is added as null when T is a reference type. A row of another type
				// throws InvalidCastException.
				ret.Add((T)row);
			}
			return ret;
		}

		/// <summary>
		/// Otwiera plik .xls
		/// </summary>
		/// <param name="gridView">Obiekt typu GridView, który zawiera dane do wyeksportowania.</param>
		/// <param name="fileName">Nazwa pliku arkusza kalkulacyjnego.</param>
		public static void ToExcel(this GridView gridView, string fileName)
		{
			string allFilters =
				"Arkusz kalkulacyjny programu Microsoft Excel 97-2003 (*.xls)|*.xls" + "|" +
				"Arkusz kalkulacyjny programu Microsoft Excel 2007 (*.xlsx)|*.xlsx";
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			if (!string.IsNullOrEmpty(allFilters))
				saveFileDialog.Filter = allFilters;
			saveFileDialog.FileName = "Raport";
			saveFileDialog.Title = "Zapisz jako arkusz kalkulacyjny programu Microsoft Office Excel";
			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				if (saveFileDialog.FileName != string.Empty)
				{
					// Only a name whose extension contains ".xlsx" is written as XLSX. Anything
					// else, including a name with no extension, is written as XLS.
					if (System.IO.Path.GetExtension(saveFileDialog.FileName).Contains(".xlsx"))
					{
						gridView.ExportToXlsx(saveFileDialog.FileName);
					}
					else
					{
						gridView.ExportToXls(saveFileDialog.FileName);
					}
					// The check after export decides what happens next: an existing file is
					// opened, and a missing one shows an error.
					FileInfo fi = new FileInfo(saveFileDialog.FileName);
					if (fi.Exists)
					{
						try
						{
							// Opens the file in the program registered for its extension. If that
							// fails, the error is logged and shown, and the file is left in place.
							Process.Start(saveFileDialog.FileName);
						}
						catch (Exception ex)
						{
							Solmeren.Common.Logger.SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Info, ex);
							SolmerenMessageBox.ShowError("Plik został wygenerowany, jednak nie można go otworzyć. Komunikat błędu: " + ex.Message);
						}
					}
					else
					{
						SolmerenMessageBox.ShowError("Nie udało sie utworzyć pliku. Prawdopodobnie w globalnym repozytorium bibliotek brakuje biblioteki DevExpress.\n Aby zainstalować biblioteki skontaktuj sie z dostawcą aplikacji.");
					}
				}
		}
	}
}
