/*
 * Describes one amendment working folder. It holds the amended legal act's identity and metadata,
 * its legislative body and publication address, the file name, and attachment details. Its
 * amendment entries come through the base collection. Names resolve in the amendments namespace.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Zipx.Xml;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    [IdPropertyVisibility(true)]
    public class AmendmentWorkingFolderItem : ZipxXmlBaseCollection<AmendmentsItem>
    {
        public int LegalActId { get; set; }
        public int InstitutionId { get; set; }
        public LegalActType LegalActType { get; set; }
        public string LegalActNumber { get; set; }
        public AmendmentsLegislativeBody LegislativeBody { get; set; }
        public DateTime LegalActDate { get; set; }
        public string LegalActTitle { get; set; }
        public AmendmentsPublicationAddress PublicationAddress { get; set; }
        public string FileName { get; set; }
        public bool IsDefault { get; set; }
        public bool AttachmentChange { get; set; }
        public string AttachmentNumber { get; set; }
        public string AttachmentId { get; set; }

        /// <summary>
        /// Text fields start empty and ids start at zero. AttachmentNumber and AttachmentId start
        /// null, so readers must allow for null. LegislativeBody and PublicationAddress are not
        /// created here and stay null until they are assigned.
        /// </summary>
        public AmendmentWorkingFolderItem()
        {
            LegalActNumber = string.Empty;
            LegalActTitle = string.Empty;
            LegalActId = 0;
            InstitutionId = 0;

            FileName = string.Empty;
            AttachmentChange = false;
            AttachmentNumber = null;
            AttachmentId = null;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}
