using System;
using System.Diagnostics;
using System.IO;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.WordAddin.Helpers;
using Legislator.Zipx.Controllers;
using Excel = Microsoft.Office.Interop.Excel;

namespace Legislator.Magic.WordAddin.Controllers.PopupMenuControllers
{
	/// <summary>
	/// "Edytuj załącznik" of the attachment's context menu: the attachment's file is taken out of the
	/// package into the document's temporary folder and opened, a PDF to be viewed, a Word document in
	/// Word (it carries the package's path, so saving it puts it back in the package) and a
	/// spreadsheet in Excel (with the paths in a custom XML part of the workbook). The ribbon keeps
	/// this controller, and Excel with it, while the user edits.
	/// </summary>
	public class CreatePopupMenuButtonToEditAttachmentController : IDisposable
	{
		private Excel.Application excel;

		public void Dispose()
		{
		}

		public void Execute()
		{
			var document = Globals.ThisAddIn.Application.ActiveDocument;
			Microsoft.Office.Interop.Word.Bookmark bookmark;
			using (var bookmarkController = new WordBookmarkController())
			{
				bookmark = bookmarkController.GetBookmark(Globals.ThisAddIn.Application.Selection);
			}
			if (bookmark == null)
				return;

			string zipxFilePath = null;
			using (var getLegislatorInfoController = new GetLegislatorInfoController())
			{
				zipxFilePath = getLegislatorInfoController.Execute(document)?.ZipxFilePath;
			}
			if (!zipxFilePath.FileExists())
				throw new Exception("Nie można otworzyć załącznika ponieważ nie zapisano jeszcze pliku ZIPX!");

			var internalFileName = WordBookmarkController.GetAttachmentFileName(bookmark);
			var folder = Path.Combine(Path.GetTempPath(), "Legislator", zipxFilePath.FileGetShortName());
			folder.DirectoryCreate();
			var filePath = Path.Combine(folder, internalFileName);
			using (var zipxFileOpenController = new ZipxFileOpenController())
			{
				if (!zipxFileOpenController.Execute(zipxFilePath).ExtractFileTo(internalFileName, filePath))
					throw new FileNotFoundException($"W pliku ZIPX nie ma załącznika {internalFileName}!", internalFileName);
			}

			switch (Path.GetExtension(filePath).ToLowerInvariant())
			{
				case ".pdf":
					Process.Start(filePath);
					break;
				case ".lws":
					if (excel == null)
						excel = new Excel.Application();
					var workbook = excel.Workbooks.Open(filePath);
					workbook.CustomXMLParts.Add(new CustomOfficeXmlPartHelper().GetXmlWithPathsInfo(zipxFilePath, filePath));
					excel.Visible = true;
					break;
				default:
					var attachment = Globals.ThisAddIn.OpenDocument(filePath, false);
					using (var setAttachmentLegislatorInfoController = new SetAttachmentLegislatorInfoController())
					{
						setAttachmentLegislatorInfoController.Execute(attachment, zipxFilePath, filePath, System.Text.RegularExpressions.Regex.Match(internalFileName, "[0-9]+").Value, internalFileName);
					}
					break;
			}
		}
	}
}
