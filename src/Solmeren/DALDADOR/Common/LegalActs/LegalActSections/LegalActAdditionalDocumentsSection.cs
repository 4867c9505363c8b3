/*
 * Keeps the additional documents of a legal act as a read-only list built from the
 * "additional-document" elements of the section XML, and reports changes to them as
 * LegalActMarkModification entries. Add stores a document under its bare file name, skips
 * duplicates and then calls Load. Parse turns each element that
 * LegalActAdditionalDocumentsSectionManager recognises into a parsed entry. GetDiffer,
 * SetNewSection and SetDeletedSection produce addition and removal marks labelled "Dodatkowy
 * dokument", and GetElements lets all of them treat a missing XML as an empty section.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    using CommonShared.Extensions;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.Linq;

    using DALDADOR.Common.LegalActs.LegalActSections.Attachments;
    using DALDADOR.Common.LegalActs.Model;

    public class LegalActAdditionalDocumentsSection : LegalActSectionBase<LegalActAttachmentsSection>, ILegalActAdditionalDocumentsSection
    {
        #region Public Properties

        /// <summary>
        /// Only Parse and SetDefault assign it, each time as a whole new list, so callers cannot
        /// change it.
        /// </summary>
        public ReadOnlyCollection<LegalActSectionAdditionalDocuments> AdditionalDocuments
        {
            get;
            private set;
        }

        #endregion Public Properties

        #region Constructors

        internal LegalActAdditionalDocumentsSection(LegalActMark legalActMark) : 
            base(legalActMark, LegalActSection.AdditionalDocuments)
        { }

        #endregion Constructors

        #region Methods

        public void Add(string fileName, string customName)
        {
            // Keeps only the part after the last '/', so "docs/scan/a.pdf" becomes "a.pdf". A name
            // without '/' is left unchanged.
            var splitted = fileName.Split('/');
            if (splitted.Any())
                fileName = splitted[splitted.Length - 1];

            if (Xml == null)
                Xml = new XElement(Section.GetElementName());

            // If the section already holds this file name, the XML is left untouched and Load is
            // not called.
            var xml = GetAdditionalDocumentByFileName(fileName);
            if (xml != null)
                return;

            xml = LegalActAdditionalDocumentsSectionManager.CreateAdditionalDocument(fileName, customName);
            Xml.Add(xml);
            Load();
        }

        /// <summary>
        /// Matches on the FileName the manager reads from each element, and skips elements for
        /// which it returns null.
        /// </summary>
        private XElement GetAdditionalDocumentByFileName(string fileName)
        {
            foreach (var additionalDocumentXml in GetElements(Xml))
            {
                var additionalDocument = LegalActAdditionalDocumentsSectionManager.GetAdditionalDocument(additionalDocumentXml);
                if (additionalDocument != null && fileName == additionalDocument.FileName)
                    return additionalDocumentXml;
            }

            return null;
        }

        protected override void Parse()
        {
            List<LegalActSectionAdditionalDocuments> additionalDocuments = new List<LegalActSectionAdditionalDocuments>();

            // Elements the manager returns null for are left out, so AdditionalDocuments can hold
            // fewer entries than the XML has elements.
            foreach (var additionalDocumentXml in Xml.Elements("additional-document"))
            {
                var document = LegalActAdditionalDocumentsSectionManager.GetAdditionalDocument(additionalDocumentXml);
                if (document != null)
                {
                    LegalActSectionAdditionalDocuments additionalDocument = document.Parse();
                    additionalDocuments.Add(additionalDocument);
                }
            }

            AdditionalDocuments = additionalDocuments.AsReadOnly();
        }

        protected override void SetDefault()
        {
            AdditionalDocuments = (new List<LegalActSectionAdditionalDocuments>()).AsReadOnly();
        }

        /// <summary>
        /// Compares the two sections as multisets of element text, where each value in currentXml
        /// cancels one equal value in changerXml. For current [a, a, b] and changed [a, c], the
        /// first a cancels the a in changed. That leaves [a, b] to be reported as removals and [c]
        /// as an addition.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            List<string> documents = new List<string>();
            foreach (var document in GetElements(currentXml))
            {
                documents.Add(document.Value());
            }

            List<string> newDocumnets = new List<string>();
            foreach (var document in GetElements(changerXml))
            {
                newDocumnets.Add(document.Value());
            }

            int i = 0;
            while (documents.Count() > i)
            {
                // On a match i is not advanced, because RemoveAt shifts the next item into
                // position i.
                if (newDocumnets.Contains(documents[i]))
                {
                    newDocumnets.RemoveAt(newDocumnets.IndexOf(documents[i]));
                    documents.RemoveAt(i);
                }
                else
                    i++;
            }

            List<LegalActMarkModification> result = new List<LegalActMarkModification>();
            // Values left here exist only in the current XML. They are reported with the old value
            // filled in and the new value empty.
            foreach (var newDocument in documents)
            {
                LegalActMarkModification mark = new LegalActMarkModification(
                    Section,
                    "additional-document",
                    "Dodatkowy dokument",
                    newDocument,
                    string.Empty);
                result.Add(mark);
            }

            // Values left here exist only in the changed XML. They are reported with an empty old
            // value and the new value filled in.
            foreach (var newDocument in newDocumnets)
            {
                LegalActMarkModification mark = new LegalActMarkModification(
                    Section,
                    "additional-document",
                    "Dodatkowy dokument",
                    string.Empty,
                    newDocument);
                result.Add(mark);
            }

            return result;
        }

        /// <summary>
        /// Each recognised document in a removed section becomes a removal mark. The mark carries
        /// the document's DisplayName, not the raw element text that GetDiffer compares.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            foreach (var additionalDocument in GetElements(xml))
            {
                var document = LegalActAdditionalDocumentsSectionManager.GetAdditionalDocument(additionalDocument);
                if (document != null)
                {
                    LegalActMarkModification mark = new LegalActMarkModification(
                        Section,
                        "additional-document",
                        "Dodatkowy dokument",
                        document.DisplayName,
                        string.Empty);
                    yield return mark;
                }
            }
        }

        /// <summary>
        /// Mirrors SetDeletedSection: each recognised document gets an empty old value and its
        /// DisplayName as the new value.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            foreach (var additionalDocument in GetElements(xml))
            {
                var document = LegalActAdditionalDocumentsSectionManager.GetAdditionalDocument(additionalDocument);
                if (document != null)
                {
                    LegalActMarkModification mark = new LegalActMarkModification(
                        Section,
                        "additional-document",
                        "Dodatkowy dokument",
                        string.Empty,
                        document.DisplayName);
                    yield return mark;
                }
            }
        }

        protected override string GetPropertyName(string name)
        {
            return "Dodatkowy dokument";
        }

        /// <summary>
        /// A null section yields an empty sequence, so callers need no null check.
        /// </summary>
        private IEnumerable<XElement> GetElements(XElement xml)
        {
            if (xml != null)
                return xml.Elements("additional-document");

            return new List<XElement>();
        }
        #endregion Methods
    }
}
