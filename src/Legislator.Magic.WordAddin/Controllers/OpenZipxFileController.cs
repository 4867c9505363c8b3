/*
 * Opens a .zipx package, taken either from a given path or from one the user picks in a dialog.
 * The Word document stored in the package's JALTAVEL entry is unpacked to a temp folder and opened
 * in Word. The opened document is then linked back to the package path through
 * SetLegislatorInfoController and handed to the WordmlController, if one was given to the
 * constructor. It is re-pointed to the legal-act template when its template is neither of the two
 * known ones. The ribbon is invalidated so its controls refresh, and the package is returned to
 * the caller without being disposed here.
 */
using CommonShared;
using CommonShared.Enumerations;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers;
using Legislator.Magic.Templates;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;
using System.Windows.Forms;

namespace Legislator.Magic.WordAddin.Controllers
{
	using Document = Microsoft.Office.Interop.Word.Document;

	public partial class OpenZipxFileController : IDisposable
	{
		public OpenZipxFileController()
		{
		}

		/// <summary>
		/// Inicjuje nową instancję z plikiem WordML.
		/// </summary>
		/// <param name="wordMl">WordML</param>
		public OpenZipxFileController(WordmlController wordMl)
		{
			// Optional target for the opened document; with the parameterless constructor it stays
			// null and Execute skips the assignment.
			wordMlController = wordMl;
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Funkca otwierająca plik w formacie .zipx.
		/// W przypadku jeżeli w ścieżce nie ma żadnego pliku,
		/// zostanie wyświetlony dialog Open, który umożliwi wybranie
		/// poszukiwanego pliku .zipx.
		/// </summary>
		public IZipxFile Execute(string fileName = null)
		{
			var zipx = default(IZipxFile);

			// A path to an existing file is opened directly; a null, empty or missing path falls
			// back to the open dialog.
			if (fileName.FileExists())
			{
				zipx = Open(fileName);
			}
			else
			{
				fileName = string.Empty;
				using (var openFileDialogController = new OpenFileDialogController())
				{
					fileName = openFileDialogController.Execute();
				}

				// An empty dialog result leaves zipx null, so no document is opened and null is
				// returned.
				if (fileName.IsNotNullOrEmpty())
				{
					zipx = Open(fileName);
				}
			}

			if (zipx.IsNotNull())
			{
				var document = OpenDocx(zipx);

				if (wordMlController != null)
				{
					wordMlController.Document = document;
				}

				var templateName = string.Empty;
				using (var getAttachedTemplateNameFromWordDocumentController = new GetAttachedTemplateNameFromWordDocumentController())
				{
					templateName = getAttachedTemplateNameFromWordDocumentController.Execute(document);
				}

				try
				{
					// The template is replaced only for a document that exists on disk and has a
					// named template other than the two known ones. The replacement is applied
					// only when the path returned by GetSaveFilePath exists. Any exception in this
					// block is swallowed, so opening still completes.
					if (document.FullName.FileExists() && templateName.IsNotNullOrEmpty() && templateName != "Szablon aktu prawnego 4_0.dotm" && templateName != "Szablon tekstu jednolitego 4_0.dotm")
					{
						var saveFilePath = "Szablon aktu prawnego 4_0.dotm".GetSaveFilePath();
						if (saveFilePath.FileExists())
						{
							document.AttachedTemplate = saveFilePath;
						}
					}
				}
				catch { }

				// Invalidate makes the ribbon re-query its callbacks for the newly opened
				// document.
				Globals.ThisAddIn.Ribbon.Invalidate();
			}

			return zipx;
		}

		private Document OpenDocx(IZipxFile zipx)
		{
			if (zipx.IsNotNull())
			{
				var file = zipx.GetFile(ZipxFiles.JALTAVEL);
				if (file.IsNotNull())
				{
					// The folder and the .docx are both named by FileGetShortName of the package
					// path, giving %TEMP%\Legislator\<short name>\<short name>.docx.
					var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Legislator", zipx.OpenController.FileName.FileGetShortName());
					folder.DirectoryCreate();
					var temp = System.IO.Path.Combine(folder, $"{zipx.OpenController.FileName.FileGetShortName()}.docx");
					// WriteAllBytes replaces any copy left from an earlier open of the same
					// package.
					File.WriteAllBytes(temp, file);

					CloseBlankDocument();
					var document = Globals.ThisAddIn.OpenDocument(temp, true);
					using (var setLegislatorInfoController = new SetLegislatorInfoController())
					{
						// Records the package path in the opened document, so that later
						// GetLegislatorInfoController calls resolve the same .zipx.
						setLegislatorInfoController.Execute(document, zipx.OpenController.FileName);
					}

					return document;
				}
			}

			return null;
		}

		public IZipxFile Open(string fileName)
		{
			using (var zipxFileOpenController = new ZipxFileOpenController())
			{
				// The open controller is disposed on return, but the package it produced goes back
				// to the caller.
				return zipxFileOpenController.Execute(fileName);
			}
		}
	}
}
