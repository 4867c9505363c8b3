/*
 * Collects, as constants, the Word style names for the different kinds of attachment, all prefixed
 * "CYVERA "; nothing in this class reads them.
 */
using System;

namespace Legislator.Magic.Document.Model.Styles
{
    public class CyveRaStyles
    {
        public const String IslandAttachmentStyleName = "CYVERA IslandAttachment";
        public const String BinaryAttachmentStyleName = "CYVERA BinaryAttachment";

        public const String JustificationAttachmentStyleName = "CYVERA JustificationAttachment";

        public const String JustificationAttachmentInDocumentTextStyleName = "CYVERA JustificationAttachmentInDocumentText";
        public const String OsrAttachmentStyleName = "CYVERA OsrAttachment";
        public const String OsrAttachmentInDocumentTextStyleName = "CYVERA OsrAttachmentInDocumentText";
        public const String SpreadsheetAttachmentStyleName = "CYVERA SpreadsheetAttachment";

        /// <summary>
        /// The private constructor stops outside code from creating instances; the class only
        /// exposes constants.
        /// </summary>
        private CyveRaStyles()
        {
        }
    }
}
