/*
 * Lets the user pick a .docx file in a dialog and opens it through the add-in. Returns null when
 * the dialog yields no path to an existing file.
 */
using CommonShared;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Microsoft.Office.Interop.Word;
using System;

namespace Legislator.Magic.WordAddin.Controllers
{
	using Document = Microsoft.Office.Interop.Word.Document;

	public class OpenDocxFileController : IDisposable
	{
		public void Dispose()
		{
		}

		/// <summary>
		/// Funkcja otwierająca plik w formacie .docx.
		/// </summary>
		/// <param name="application">Word.Application</param>
		public Document Execute(Microsoft.Office.Interop.Word.Application application)
		{
			var filePath = string.Empty;
			var document = default(Document);

			using (var openDocxFileDialogController = new OpenDocxFileDialogController())
			{
				filePath = openDocxFileDialogController.Execute();
			}

			// Covers both an empty dialog result and a path whose file does not exist.
			if (filePath.FileExists())
			{
				document = Globals.ThisAddIn.OpenDocument(filePath, true);
			}

			// Null unless a document was actually opened.
			return document;
		}
	}
}
