using System;
using System.IO;
using Legislator.Common;
using Legislator.Magic.Document.Model;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;

namespace Legislator.Magic.WordAddin.Controllers.SigningForBlockWordDocument
{
	/// <summary>
	/// Unblocks a blocked document: its protection is taken off and it is saved as a copy, which
	/// also replaces the document in its package. The caller closes the document, puts the copy
	/// (DestinationFilePath) in place of its file (SourceFilePath) and opens it again.
	/// </summary>
	public class RemoveDevelopSignAndUnlockDocumentService : IDisposable
	{
		private readonly WordmlController wordmlController;

		public RemoveDevelopSignAndUnlockDocumentService(WordmlController wordmlController)
		{
			this.wordmlController = wordmlController;
		}

		public void Dispose()
		{
		}

		public FilesPathsModel RemoveSignaturesFromWordDocument()
		{
			var document = wordmlController.Document;
			string zipxFilePath;
			using (var getLegislatorInfoController = new GetLegislatorInfoController())
			{
				zipxFilePath = getLegislatorInfoController.Execute(document)?.ZipxFilePath;
			}
			string temporaryDirectoryPath;
			using (var createTemporaryDirectoryController = new CreateTemporaryDirectoryForDocumentController())
			{
				temporaryDirectoryPath = createTemporaryDirectoryController.Execute(document);
			}

			var paths = new FilesPathsModel
			{
				SourceFilePath = document.FullName,
				DestinationFilePath = Path.Combine(temporaryDirectoryPath, "".GenerateId() + ".docx")
			};
			document.Unprotect(OfficeConsts.WORD_DOCUMENT_PROTECTION_PASSWORD);
			document.SaveAs2(paths.DestinationFilePath, AddToRecentFiles: false);

			if (zipxFilePath.FileExists())
			{
				using (var zipxFileOpenController = new ZipxFileOpenController())
				{
					zipxFileOpenController.Execute(zipxFilePath).AppendFile(ZipxFiles.JALTAVEL, paths.DestinationFilePath);
				}
			}

			return paths;
		}
	}
}
