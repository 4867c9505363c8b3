/*
 * Gives the attachment style its blue colour and its name; everything else comes from
 * CreateAttachmentStyleController.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	public class CreateSpreadsheetAttachmentStyleController : CreateAttachmentStyleController
	{
		public override WdColor Color => WdColor.wdColorBlue;
		public override string StyleName => "SOLMEREN PRO SpreadsheetAttachment";
	}
}
