/*
 * Specialises the attachment-style base controller for binary attachments, overriding only its
 * colour and style name.
 */
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	/// <summary>
	/// Dark red marks binary attachments.
	/// </summary>
	public class CreateBinaryAttachmentStyleController : CreateAttachmentStyleController
	{
		public override WdColor Color => WdColor.wdColorDarkRed;
		/// <summary>
		/// Style names for all attachment kinds share the same prefix.
		/// </summary>
		public override string StyleName => "SOLMEREN PRO BinaryAttachment";
	}
}
