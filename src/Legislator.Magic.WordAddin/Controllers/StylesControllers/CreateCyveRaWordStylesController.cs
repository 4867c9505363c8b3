/*
 * Adds seven attachment styles to a document. It runs the Binary, Island, Justification,
 * JustificationInDocumentText, Osr, OsrInDocumentText and Spreadsheet style controllers in that
 * order. The Style each controller returns is collected into one list.
 */
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	using Document = Microsoft.Office.Interop.Word.Document;

	/// <summary>
	/// Ensures all seven CYVERA attachment styles exist in the document.
	/// </summary>
	public class CreateCyveRaWordStylesController
	{
		/// <summary>
		/// Each controller is disposed right after its call. The list holds seven entries in call
		/// order, and it is fully built before being returned. An exception from one controller
		/// stops the ones after it.
		/// </summary>
		public IEnumerable<Style> AddCyveRaAttachmentsStylesIfDontExists(Document document)
		{
			var styles = new List<Style>();

			using (var createBinaryAttachmentStyleController = new CreateBinaryAttachmentStyleController())
			{
				styles.Add(createBinaryAttachmentStyleController.Execute(document));
			}

			using (var createIslandAttachmentStyleController = new CreateIslandAttachmentStyleController())
			{
				styles.Add(createIslandAttachmentStyleController.Execute(document));
			}

			using (var createJustificationAttachmentStyleController = new CreateJustificationAttachmentStyleController())
			{
				styles.Add(createJustificationAttachmentStyleController.Execute(document));
			}

			using (var createJustificationAttachmentInDocumentTextStyleController = new CreateJustificationAttachmentInDocumentTextStyleController())
			{
				styles.Add(createJustificationAttachmentInDocumentTextStyleController.Execute(document));
			}

			using (var createOsrAttachmentStyleController = new CreateOsrAttachmentStyleController())
			{
				styles.Add(createOsrAttachmentStyleController.Execute(document));
			}

			using (var createOsrAttachmentInDocumentTextStyleController = new CreateOsrAttachmentInDocumentTextStyleController())
			{
				styles.Add(createOsrAttachmentInDocumentTextStyleController.Execute(document));
			}

			using (var createSpreadsheetAttachmentStyleController = new CreateSpreadsheetAttachmentStyleController())
			{
				styles.Add(createSpreadsheetAttachmentStyleController.Execute(document));
			}

			return styles;
		}
	}
}
