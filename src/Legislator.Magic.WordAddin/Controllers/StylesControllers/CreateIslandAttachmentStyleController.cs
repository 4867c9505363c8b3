/*
 * Specialises the attachment-style base controller for island attachments, overriding only its
 * colour and style name and nothing else.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	/// <summary>
	/// Blue-grey marks island attachments.
	/// </summary>
	public class CreateIslandAttachmentStyleController : CreateAttachmentStyleController
	{
		public override WdColor Color => WdColor.wdColorBlueGray;
		public override string StyleName => "SOLMEREN PRO IslandAttachment";
	}
}
