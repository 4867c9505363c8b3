/*
 * Stores an attachment document in its parent .zipx package. A copy is staged in the Legislator
 * temp folder, appended to the package, and the staging file is then deleted. One overload takes
 * an open Word document, saves it first, and reads the package path and entry name from its
 * attachment Legislator info. The other takes explicit attachment and package paths and uses the
 * attachment's file name without extension as the entry name. Both return true only when the files
 * exist and the package opens.
 */
using CommonShared;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.WordAddin.Helpers.Models;
using Legislator.Zipx.Controllers;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;

namespace Legislator.Magic.WordAddin.Controllers
{
	public class SaveAttachmentToZipxFileController : IDisposable
	{
		/// <summary>
		/// Zapisuje załącznik do pliku .zipx.
		/// </summary>
		/// <param name="document">Document to save.</param>
		public bool SaveAttachmentToZipxFile(Microsoft.Office.Interop.Word.Document document)
		{
			// A document with no file on disk is not stored, and false is returned.
			if (document.FullName.FileExists())
			{
				using (var saveDocumentController = new SaveDocumentController())
				{
					// Saving first makes the file on disk match the open document before it is
					// copied.
					saveDocumentController.SaveDocument(document, document.FullName);
				}

				var attachmentLegislatorInfo = default(Document.Model.XmlInfoFiles.AttachmentLegislatorInfo);
				using (var getAttachmentLegislatorInfoController = new GetAttachmentLegislatorInfoController())
				{
					attachmentLegislatorInfo = getAttachmentLegislatorInfoController.Execute(document);
				}

				if (attachmentLegislatorInfo.IsNotNull() && attachmentLegislatorInfo.ZipxFilePath.FileExists())
				{
					using (var zipxFileOpenController = new ZipxFileOpenController())
					{
						var zipxFile = zipxFileOpenController.Execute(attachmentLegislatorInfo.ZipxFilePath);
						if (zipxFile.IsNotNull())
						{
							var name = Path.Combine(Path.GetTempPath(), $@"Legislator\{attachmentLegislatorInfo.InternalFileName}");
							// The staged copy takes the internal entry name, and the true flag
							// overwrites any leftover file with that name.
							File.Copy(document.FullName, name, true);
							zipxFile.AppendFile(attachmentLegislatorInfo.InternalFileName, name);
							name.FileDelete();
							return true;
						}
					}
				}
			}

			return false;
		}

		public bool SaveAttachmentToZipxFile(CustomPartsOfficePathsInfoModel model)
		{
			if (model.AttachmentFilePath.FileExists() && model.ZipxFilePath.FileExists())
			{
				using (var zipxFileOpenController = new ZipxFileOpenController())
				{
					var zipxFile = zipxFileOpenController.Execute(model.ZipxFilePath);
					if (zipxFile.IsNotNull())
					{
						// The entry name drops the extension; for example, C:\Dane\zal1.docx is
						// stored as zal1.
						var fileName = Path.GetFileNameWithoutExtension(model.AttachmentFilePath);
						var name = Path.Combine(Path.GetTempPath(), @"Legislator\" + fileName);
						// Like the overload above, this copy overwrites any leftover
						// staging file.
						File.Copy(model.AttachmentFilePath, name, true);
						zipxFile.AppendFile(Path.GetFileNameWithoutExtension(model.AttachmentFilePath), name);
						// Removes the staging copy once it has been appended.
						File.Delete(name);
						return true;
					}
				}
			}
			return false;
		}

		public void Dispose()
		{
		}
	}
}
