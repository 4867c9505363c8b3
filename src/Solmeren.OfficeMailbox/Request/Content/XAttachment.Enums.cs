using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Request.Content
{
    /// <summary>
    /// Attachment data is either referenced by URI or embedded as base64.
    /// </summary>
    public enum XAttachmentEncoding { URI, base64 }

    /// <summary>
    /// ZIP and Other have no Description attribute.
    /// </summary>
    public enum XAttachmentFormat
    {
        [Description("Zipx")]
        ZIPX,
        ZIP,
        [Description("Plik główny aktu")]
        NonXmlMain,
        [Description("Załącznik do aktu")]
        NonXmlAttachment,
        Other,
        /// <summary>
        /// The main file of an act, its printable copy and its XML, as the attachment mappers name them.
        /// </summary>
        Main,
        PrintableDocument,
        XML
    }
}
