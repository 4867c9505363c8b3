/*
 * A black attachment style whose Style is set in the constructor from
 * GetStyleForJustificationOrOsrInText, unlike the green and blue styles beside it.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	public class CreateOsrAttachmentInDocumentTextStyleController : CreateAttachmentStyleController
	{
		public CreateOsrAttachmentInDocumentTextStyleController()
		{
			Style = GetStyleForJustificationOrOsrInText();
		}

		public override WdColor Color => WdColor.wdColorBlack;
		public override string StyleName => "SOLMEREN PRO OsrAttachmentInDocumentText";
	}
}
