using System;
using System.IO;
using Legislator.Common;
using Legislator.Magic.Document.Model;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Magic.WordAddin.Controllers.CreateXmlWithAppendedImages;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.SigningForBlockWordDocument
{
	/// <summary>
	/// Blocks a document (the "develop signature"): its package is saved with the act's XML (and
	/// pictures) and PDF made from the document as it stands, then the document is protected for
	/// reading only and saved as a copy, which also goes into the package. The caller closes the
	/// document, puts the copy (DestinationFilePath) in place of its file (SourceFilePath) and opens
	/// it again.
	/// </summary>
	public class SignWithDevelopSignatureAndBlockDocumentService : IDisposable
	{
		private readonly WordmlController wordmlController;

		public SignWithDevelopSignatureAndBlockDocumentService(WordmlController wordmlController)
		{
			this.wordmlController = wordmlController;
		}

		public void Dispose()
		{
		}

		public FilesPathsModel SignAndSaveZipxWithXmlAndPdf()
		{
			var document = wordmlController.Document;
			string zipxFilePath;
			using (var saveAsZipxFileController = new SaveAsZipxFileController())
			{
				saveAsZipxFileController.Execute(document);
				zipxFilePath = new Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers.GetLegislatorInfoController().Execute(document).ZipxFilePath;
			}

			new CreateXmlAndAppendImageService(Globals.ThisAddIn.ApplicationVersion).CreateXmlTreeAndAppendImages(wordmlController, zipxFilePath);

			string temporaryDirectoryPath;
			using (var createTemporaryDirectoryController = new CreateTemporaryDirectoryForDocumentController())
			{
				temporaryDirectoryPath = createTemporaryDirectoryController.Execute(document);
			}
			using (var createPdfDocumentController = new CreatePdfDocumentController())
			{
				createPdfDocumentController.CreatePdfDocumentAndSaveInZipx(temporaryDirectoryPath, document, zipxFilePath, new GetLegislatorDirectoryController().Execute(), addMetric: false, askForBlockingDocument: false);
			}

			var paths = new FilesPathsModel
			{
				SourceFilePath = document.FullName,
				DestinationFilePath = Path.Combine(temporaryDirectoryPath, "".GenerateId() + ".docx")
			};
			document.Protect(WdProtectionType.wdAllowOnlyReading, Password: OfficeConsts.WORD_DOCUMENT_PROTECTION_PASSWORD);
			document.SaveAs2(paths.DestinationFilePath, AddToRecentFiles: false);

			using (var zipxFileOpenController = new ZipxFileOpenController())
			{
				zipxFileOpenController.Execute(zipxFilePath).AppendFile(ZipxFiles.JALTAVEL, paths.DestinationFilePath);
			}

			return paths;
		}
	}
}
