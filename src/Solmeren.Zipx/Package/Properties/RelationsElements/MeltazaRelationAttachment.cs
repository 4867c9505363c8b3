/*
 * Holds the identifying details of a related attachment document, built either empty or from a
 * dynamically typed source object whose members are copied one by one; XML element names come from
 * Get with "external".
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [Obsolete]
    internal sealed class MeltazaRelationAttachment
        : ZipxXmlBase
    {
        public string LegislativeBodyName { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime DocumentDate { get; set; }
        public bool IsInAttachment { get; set; }

        public CommonShared.Enumerations.LegalActType AttachmentLegalActType { get; set; }
        public string AttachmentTypeString { get; set; }
        public MeltazaRelationAttachment()
        {

        }
        /// <summary>
        /// The six members are bound at run time, so a source that lacks one of them, or holds a
        /// value that cannot convert to the target property type, fails with a runtime binder
        /// exception.
        /// </summary>
        public MeltazaRelationAttachment(dynamic legalBasisInfo)
            : this()
        {

            // Read as a nullable first so that a null date becomes DateTime.MinValue below instead
            // of failing a non-nullable conversion.
            DateTime? docDate = legalBasisInfo.DocumentDate;
            IsInAttachment = legalBasisInfo.IsInAttachment;
            AttachmentLegalActType = legalBasisInfo.AttachmentLegalActType;
            AttachmentTypeString = legalBasisInfo.AttachmentTypeString;
            DocumentDate = docDate.HasValue ? docDate.Value : DateTime.MinValue;
            DocumentNumber = legalBasisInfo.DocumentNumber;
            LegislativeBodyName = legalBasisInfo.LegislativeBodyName;
        }
        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {
           
        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion
    }
}
