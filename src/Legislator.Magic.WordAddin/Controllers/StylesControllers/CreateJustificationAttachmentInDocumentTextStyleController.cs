/*
 * Justification attachment style for use in the document text: black, bold and centred, based on
 * the attachment text style.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	public class CreateJustificationAttachmentInDocumentTextStyleController : CreateAttachmentStyleController
	{
		public CreateJustificationAttachmentInDocumentTextStyleController()
		{
			Style = GetStyleForJustificationOrOsrInText();
		}

		public override WdColor Color => WdColor.wdColorBlack;
		public override string StyleName => "SOLMEREN PRO JustificationAttachmentInDocumentText";
	}
}
