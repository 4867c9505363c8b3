/*
 * Collects XML element and attribute names and values for attachments, covering binary content,
 * hashes, paper size and orientation. The private constructor blocks instances.
 */
namespace Legislator.Common.XmlElements
{
    public class Attachment
    {
        public const string ATTACHMENTS = "zalaczniki";

        public const string ATTACHMENT = "zalacznik";

        public const string OSR = "osr";
        public const string UZASADNIENIE = "uzasadnienie";

        public const string ATTACHMENT_BINARY = "zalacznik_bin";

        public const string ATTACHMENT_NAME = "do-aktu";

        public const string ATTACHMENT_TITLE = "tytul";

        public const string ATTACHMENT_PAPER_KIND = "rozmiar-papieru";

        public const string ATTACHMENT_BINARY_FILENAME = "nazwa";

        public const string ATTACHMENT_BINARY_HASH = "hash";

        /// <summary>
        /// This string equals Link.LINK_TYPE, so the same attribute name serves both hash type and
        /// link type.
        /// </summary>
        public const string ATTACHMENT_BINARY_HASH_TYPE = "typ";

        public const string ATTACHMENT_PAPER_KIND_ORIENTATION = "orientacja";

        /// <summary>
        /// The two orientation values go in the attribute named by
        /// ATTACHMENT_PAPER_KIND_ORIENTATION.
        /// </summary>
        public const string ATTACHMENT_PAPER_KIND_ORIENTATION_LANDSCAPE = "pozioma";

        public const string ATTACHMENT_PAPER_KIND_ORIENTATION_PORTRAIT = "pionowa";

        public const string BOOKMARK = "zakladka";
        Attachment() { }

    }
}
