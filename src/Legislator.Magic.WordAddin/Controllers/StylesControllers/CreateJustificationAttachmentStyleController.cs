/*
 * Unlike the in-text justification controller, this one sets no Style in a constructor, so only
 * its colour and style name differ from the base.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	/// <summary>
	/// Violet marks justification attachments.
	/// </summary>
	public class CreateJustificationAttachmentStyleController : CreateAttachmentStyleController
	{
		public override WdColor Color => WdColor.wdColorViolet;
		public override string StyleName => "SOLMEREN PRO JustificationAttachment";
	}
}
