/*
 * Holds the hyperlink element's XML name, descriptions and attribute names for target, MIME type
 * and size. The private constructor blocks instances.
 */
namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje hiperłącze w dokumencie.
    /// </summary>
    public class Link
    {
        public const string NAME = "link";

        public const string DESCRIPTION = "Hiperłącze";

        /// <summary>
        /// Takes either of the two values below; LINK_TYPE_ATTACHMENT is the same string as
        /// Attachment.ATTACHMENT.
        /// </summary>
        public const string LINK_TYPE = "typ";
        public const string LINK_TYPE_HYPERLINK = "hiperlink";
        public const string LINK_TYPE_ATTACHMENT = "zalacznik";

        public const string DESCRIPTION_ATTACHMENT = "Obraz";


        public const string LINK_CEL = "cel";
        public const string LINK_MIME = "mime";
        public const string LINK_WIDTH = "szerokosc";
        public const string LINK_HEIGHT = "wysokosc";


        Link() { }
    }
}
