using System;
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers
{
	/// <summary>
	/// The attachments of an act are paragraphs marked with a bookmark named after the attachment's
	/// file in the package, its dot turned into "_" ("Zalacznik2.pdf" gives "Zalacznik2_pdf").
	/// </summary>
	public class WordBookmarkController : IDisposable
	{
		public void Dispose()
		{
		}

		/// <summary>
		/// The bookmark that the selection stands in or overlaps; a cursor just before or just after
		/// a bookmark is outside it. Null when there is none.
		/// </summary>
		public Bookmark GetBookmark(Selection selection)
		{
			if (selection == null)
				return null;

			foreach (Bookmark bookmark in selection.Document.Bookmarks)
			{
				var range = bookmark.Range;
				var overlaps = selection.Start == selection.End
					? range.Start < selection.Start && selection.Start < range.End
					: range.Start < selection.End && selection.Start < range.End;
				if (overlaps)
					return bookmark;
			}

			return null;
		}

		public bool CheckWhetherSelectionIncludesBookmark(Selection selection)
		{
			return GetBookmark(selection) != null;
		}

		/// <summary>
		/// Whether the attachment under the selection is a PDF file, which can only be viewed.
		/// </summary>
		public bool IsAttachmentPdfDocument(Selection selection)
		{
			var bookmark = GetBookmark(selection);
			return bookmark != null && bookmark.Name.EndsWith("_pdf", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The file of the attachment in the package, named by its bookmark.
		/// </summary>
		public static string GetAttachmentFileName(Bookmark bookmark)
		{
			var name = bookmark.Name;
			var dot = name.LastIndexOf('_');
			return dot < 0 ? name : name.Substring(0, dot) + "." + name.Substring(dot + 1);
		}
	}
}
