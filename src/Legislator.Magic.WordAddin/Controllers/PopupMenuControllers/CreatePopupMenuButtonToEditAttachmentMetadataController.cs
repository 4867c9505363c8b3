/*
 * Lets the user set the number and header of the attachment under the selection and stores them in
 * the package. The attachment's relation is looked up by file name and shown in
 * AttachmentHeaderDialogForm. It is created when missing and updated from the dialog, and then all
 * relations are written back. Cancelling leaves the package untouched.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.WordAddin.Forms;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Legislator.Magic.WordAddin.Controllers.PopupMenuControllers
{
	/// <summary>
	/// "Edytuj metadane załącznika" of the attachment's context menu: the number and the header of the
	/// attachment, kept as its relation in the package's Properties\internal.xml, where the PDF of the
	/// act takes the header it stamps on a binary attachment from.
	/// </summary>
	public class CreatePopupMenuButtonToEditAttachmentMetadataController : IDisposable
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
			// A document not yet saved as a package has nowhere to keep metadata, so this throws
			// instead of returning quietly.
			if (!zipxFilePath.FileExists())
				throw new Exception("Nie można zmienić metadanych załącznika ponieważ nie zapisano jeszcze pliku ZIPX!");

			var fileName = WordBookmarkController.GetAttachmentFileName(bookmark);
			using (var zipxFileOpenController = new ZipxFileOpenController())
			{
				var zipx = zipxFileOpenController.Execute(zipxFilePath);
				// A package without the internal relations file starts from an empty set, so the
				// first edit creates that file.
				var relations = zipx.FileExists(ZipxFiles.INTERNAL) ? new InternalRelations(zipx.GetFile(ZipxFiles.INTERNAL).ToXElement()) : new InternalRelations();
				var relation = relations.FirstOrDefault(x => x.FileName == fileName);

				using (var form = new AttachmentHeaderDialogForm())
				{
					// With no relation yet, the number defaults to the first run of digits in the
					// file name. For example, "Zalacznik12.pdf" gives "12", and a name with no
					// digits gives an empty string.
					form.NumberText = relation?.Number ?? System.Text.RegularExpressions.Regex.Match(fileName, "[0-9]+").Value;
					form.HeaderText = relation?.Title;
					if (form.ShowDialog() != DialogResult.OK)
						return;

					if (relation == null)
					{
						// A file ending in ".pdf", in any letter case, becomes a binary
						// attachment; any other file becomes an ordinary one.
						relation = new InternalRelation { FileName = fileName, RelationType = fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? InternalRelationType.AttachmentBinary : InternalRelationType.Attachment };
						relations.Add(relation);
					}
					relation.Number = form.NumberText;
					relation.Title = form.HeaderText;
					relation.DrawBinaryHeader = true;
					// The header is always drawn, but the title is drawn only when the user typed
					// one.
					relation.DrawBinaryTitle = form.HeaderText.IsNotNullOrEmpty();
				}

				// The relation was edited in place inside the relations, so the whole set is
				// written back once the dialog is closed.
				zipx.AppendFile(ZipxFiles.INTERNAL, relations.GetXml());
			}
		}
	}
}
