/*
 * Saves a Word document into a .zipx package. The document is saved as a .docx, a legal-act
 * package is created at the target path, and a copy of the .docx is stored as the package's
 * JALTAVEL entry. The package is then added to the add-in's recent list. The target path comes
 * from the Legislator info already recorded in the document, or from a save dialog when none is
 * recorded. That path is written into the document before the save. HasZipxFile separately reports
 * whether the recorded path points to an existing file.
 */
using CommonShared;
using Legislator.Enumerations;
using Legislator.Extensions;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;

namespace Legislator.Magic.WordAddin.Controllers
{
	using Document = Microsoft.Office.Interop.Word.Document;

	public class SaveAsZipxFileController : IDisposable
	{
		public void Dispose()
		{
		}

		/// <summary>
		/// Sprawdza czy otwarty plik zawiera w sobie plik .zipx,
		/// w ówczas może on posiadać w sobie ścieżkę do tego pliku.
		/// </summary>
		/// <param name="document">Dokument programu Microsoft Word.</param>
		/// <returns>Zwraca wartość <c>true</c> jeżeli plik ma w sobie
		/// wartość, w przeciwnym wypadku zostanie zwrócona wartość <c>false</c>.</returns>
		public bool HasZipxFile(Document document)
		{
			var fileName = string.Empty;

			using (var getLegislatorInfoController = new GetLegislatorInfoController())
			{
				var legislatorInfo = getLegislatorInfoController.Execute(document);
				if (legislatorInfo.IsNotNull())
				{
					fileName = legislatorInfo.ZipxFilePath;
				}
			}

			// False when there is no Legislator info or when its recorded path does not point to
			// an existing file.
			return fileName.FileExists();
		}

		/// <summary>
		/// Funkca zapisująca plik wWORD'ie do postaci .zipx.
		/// </summary>
		/// <param name="document">Document</param>
		public IZipxFile Execute(Document document)
		{
			// Stays true only when a package path is already recorded; choosing a path in the save
			// dialog sets it false. That sends the .docx to the temp folder instead of over the
			// document's own file.
			var saveAsNewFile = true;
			// The short name plus .zipx, for example Ustawa gives Ustawa.zipx. It is left empty
			// for a null document, an empty FullName, or a short name that is a GUID.
			var suggestedName = document.IsNotNull() && document.FullName.IsNotNullOrEmpty() && document.FullName.FileGetShortName().IsNotGuid() ? $"{document.FullName.FileGetShortName()}.zipx" : string.Empty;

			// A null argument falls back to the add-in's current document; this happens after the
			// suggested name is computed, so that name stays empty.
			if (document.IsNull())
			{
				document = Globals.ThisAddIn.WordmlController.Document;
			}

			// Temp working folder keyed by the document's short name, the same layout
			// OpenZipxFileController uses when unpacking.
			var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Legislator", document.FullName.FileGetShortName());
			if (!folder.DirectoryExists())
			{
				folder.DirectoryCreate();
			}

			var zipx = default(IZipxFile);
			var fileName = string.Empty;

			using (var getLegislatorInfoController = new GetLegislatorInfoController())
			{
				var legislatorInfo = getLegislatorInfoController.Execute(document);
				if (legislatorInfo.IsNotNull())
				{
					fileName = legislatorInfo.ZipxFilePath;
				}
			}

			if (fileName.IsNullOrEmpty())
			{
				using (var saveFileDialogController = new SaveFileDialogController())
				{
					fileName = saveFileDialogController.Execute(suggestedName);
					// An empty dialog result aborts the save with an exception before anything is
					// written.
					if (string.IsNullOrEmpty(fileName))
						throw new Exception("Nie wybrano nazwy pliku");

					saveAsNewFile = false;
				}
			}

			var docxPath = System.IO.Path.Combine(folder, $"{System.IO.Path.GetFileNameWithoutExtension(fileName)}.docx");
			// With a recorded path and a document that exists on disk, the document is saved over
			// its own file instead.
			if (document.FullName.FileExists() & saveAsNewFile) { docxPath = document.FullName; }

			if (fileName.IsNotNullOrEmpty())
			{
				// The target path is recorded in the document before SaveDocument runs.
				using (var setLegislatorInfoController = new SetLegislatorInfoController())
				{
					setLegislatorInfoController.Execute(document, fileName);
				}
			}

			using (var saveDocumentController = new SaveDocumentController())
			{
				saveDocumentController.SaveDocument(document, docxPath, fileName);
			}

			using (var zipxFileCreateController = new ZipxFileCreateController())
			{
				zipx = zipxFileCreateController.Execute(fileName, LegalActDocumentType.LegalAct);

				// The entry is added from a copy with a generated name rather than from docxPath
				// itself, and that copy is deleted once it has been appended.
				var docxCopyPath = System.IO.Path.Combine(folder, $"{"".GenerateId()}.docx");
				docxPath.FileCopy(docxCopyPath);
				zipx.AppendFile(ZipxFiles.JALTAVEL, docxCopyPath);
				docxCopyPath.FileDelete();
			}

			var templateName = default(string);
			using (var getAttachedTemplateNameFromWordDocumentController = new GetAttachedTemplateNameFromWordDocumentController())
			{
				templateName = getAttachedTemplateNameFromWordDocumentController.Execute(document);
			}

			using (var appendRecentZipxFileToListController = new AppendRecentZipxFileToListController())
			{
				// The entry records the path, whether the document is signed, and the template
				// type, which is parsed from the attached template's name by enum description.
				appendRecentZipxFileToListController.Execute(Globals.ThisAddIn.RecentList, fileName, Globals.ThisAddIn.IsDocumentSigned(document), templateName.GetEnumByDescription<LegalActTemplateType>());
			}

			return zipx;
		}
	}
}
