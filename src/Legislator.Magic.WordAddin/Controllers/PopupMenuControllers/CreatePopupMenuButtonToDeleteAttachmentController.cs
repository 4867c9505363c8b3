/*
 * Removes the attachment under the selection. It finds the attachment's bookmark, deletes its file
 * from the package when the package exists on disk, and then removes the bookmark and its first
 * paragraph from the document. A selection in no bookmark does nothing.
 */
using System;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Zipx.Controllers;

namespace Legislator.Magic.WordAddin.Controllers.PopupMenuControllers
{
	/// <summary>
	/// "Usuń załącznik" of the attachment's context menu: the attachment's file leaves the package and
	/// its paragraph, with the bookmark, leaves the act.
	/// </summary>
	public class CreatePopupMenuButtonToDeleteAttachmentController : IDisposable
	{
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
			// With no saved package, the file step is skipped but the paragraph is still deleted.
			if (zipxFilePath.FileExists())
			{
				using (var zipxFileOpenController = new ZipxFileOpenController())
				{
					zipxFileOpenController.Execute(zipxFilePath).RemoveFile(WordBookmarkController.GetAttachmentFileName(bookmark));
				}
			}

			// The paragraph range is taken while the bookmark still exists, because the bookmark
			// is deleted first.
			var paragraph = bookmark.Range.Paragraphs.First.Range;
			bookmark.Delete();
			paragraph.Delete();
		}
	}
}
