/*
 * Carries the header settings read for one attachment to the code that renders it.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.XML
{
    public class HeaderDataArgs
    {
        public bool GenerateHeader { get; set; }

        public bool UseUserCustomText { get; set; }

        /// <summary>
        /// Starts as an empty list, so readers see no lines rather than null unless a caller sets
        /// null.
        /// </summary>
        private List<string> customText = new List<string>();

        public string AttachmentTitle { get; set; }

        public string AttachmentNumber { get; set; }

        public List<string> CustomText
        {
            get { return customText; }
            set { customText = value; }
        }

        /// <summary>
        /// Only a header or a title counts; custom text alone does not make this true.
        /// </summary>
        public bool IsSomethingToGenerate()
        {
            if (GenerateHeader || GenerateAttachmentTitle)
            {
                return true;
            }

            return false;
        }

        public bool GenerateAttachmentTitle { get; set; }

        public string ParentAttachmentNR { get; set; }

        /// <summary>
        /// True when a parent attachment number was read, as for attachments nested inside another
        /// numbered attachment.
        /// </summary>
        public bool IsAttachmentToAttachment
        {
            get
            {
                return !string.IsNullOrEmpty(ParentAttachmentNR);
            }
        }

        ///<summary>
        ///Dostęp do XML używany jest tylko do załaczników Docx. Nie używamy go wewnatrz potoków samego legis
        /// </summary>
        public XElement AttachmentXml { get; internal set; }
    }
}
