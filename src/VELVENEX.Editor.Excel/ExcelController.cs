using System;
using System.Drawing;
using VELVENEX.Editor.Excel.Forms;
using VELVENEX.Editor.Excel.Properties;

namespace VELVENEX.Editor.Excel
{
	/// <summary>
	/// Контроллер.
	/// </summary>
	public static class ExcelController
	{

		/// <summary>
		/// Получить логотип.
		/// </summary>
		public static Image GetLogo() => Resources.legislator_exel;

		/// <summary>
		/// Получить редактор документа.
		/// </summary>
		public static ExcelDocumentForm GetEditor() => GetEditor(null);

		/// <summary>
		/// Получить редактор документа.
		/// </summary>
		/// <param name="filePath">Путь к Xlsx-файлу</param>
		public static ExcelDocumentForm GetEditor(string filePath)
		{
			// The form is created first so every caller receives a window, whether or not a file
			// is loaded.
			ExcelDocumentForm result = new ExcelDocumentForm();
			// A null path or one that fails this check still returns a working editor with an
			// empty workbook instead of an error.
			if (filePath.FileExists())
			{
				result.LoadDocument(filePath);
			}
			return result;
		}

	}
}
