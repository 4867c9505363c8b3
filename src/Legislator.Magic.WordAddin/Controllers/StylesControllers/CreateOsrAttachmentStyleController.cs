/*
 * Gives the attachment style its green colour and its name; everything else comes from
 * CreateAttachmentStyleController.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	public class CreateOsrAttachmentStyleController : CreateAttachmentStyleController
	{
		public override WdColor Color => WdColor.wdColorGreen;
		public override string StyleName => "SOLMEREN PRO OsrAttachment";
	}
}
