/*
 * Names shared by the template code: XML element and attribute names matched against the sample
 * XML, resource name markers, and registry key and value names.
 */
namespace Legislator.Magic.Templates
{
    internal class WordTemplateConsts
    {
        public const string CYVERA_TEMPLATE_NAME = "Legislator";

        /// <summary>
        /// These are compared with element local names, so namespaces in the sample XML do not
        /// affect matching.
        /// </summary>
        public const string FEATURED_TEMPLATE = "featuredtemplate";
        public const string FEATURED_TEMPLATES = "featuredtemplates";
        public const string PREVIEW = "preview";
        public const string MEDIA = "media";

        public const string FILENAME = "filename";
        public const string SOURCE = "source";
        public const string MEDIATYPE = "mediatype";
        public const string TITLE = "title";

        public const string SAMPLE_XML = "sampleTemplateXml.xml";
        /// <summary>
        /// Compared against lowercased resource names, so these markers must stay lowercase.
        /// </summary>
        public const string IMAGE_THUMBNAIL = "thumbnail";
        public const string IMAGE_PREVIEW = "preview";

        public const string WORD_TEMPLATE_DOTX = ".dotx";
        public const string WORD_TEMPLATE_DOTM = ".dotm";


        public const string CYVERA_FOLDER = "Legislator";
        public const string CYVERA_TEMPLATE_XML = "cyveraWordTemplate.xml";

        public const string SERVICE_URL = "ServiceURL";
    }
}
