/*
 * Keeps a legal act's list of attached files as attachment child elements of a section element,
 * and turns changes to that list into modification records. Add writes a new element into Xml and
 * then calls Load. Parse builds the read-only Attachments list from the same elements, and
 * SetDefault gives an empty list. GetDiffer, SetDeletedSection and SetNewSection walk one or two
 * XML versions and produce one record per removed or added attachment, all under the attachment
 * property key and the same label.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using DALDADOR.Common.LegalActs.LegalActSections.Attachments;
using DALDADOR.Common.LegalActs.Model;
using System.Collections.ObjectModel;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActAttachmentsSection : LegalActSectionBase<LegalActAttachmentsSection>, ILegalActAttachmentsSection
    {
        public ReadOnlyCollection<LegalActSectionAttachment> Attachments { get; private set; }

        #region ILegalActAttachmentsSection Members

        internal LegalActAttachmentsSection(LegalActMark legalActMark) : base(legalActMark, LegalActSection.Attachments)
        {
        }

        public void Add(string fileName, string customName, bool isMain)
        {
            // Only the part after the last '/' is kept as the name, so "docs/2/act.pdf" and
            // "act.pdf" count as the same attachment.
            var fileNames = fileName.Split('/');
            if (fileNames.Length != 0) fileName = fileNames[fileNames.Length-1];
            if (Xml == null) Xml = new XElement(Section.GetElementName());
                        
            var attachment = GetAttachmentByFileName(fileName);
            // An attachment whose name is already present leaves Xml untouched and skips Load.
            // Load runs only after the new element has been added.
            if (attachment != null) return; //default not replace.
            
            attachment = LegalActAttachmentSectionManager.CreateAttachment(fileName, customName, isMain);
            Xml.Add(attachment);

            Load();
        }
        
        /// <summary>
        /// Scans the attachment elements in order and skips any element the manager cannot read. It
        /// returns the first element whose FileName equals the name exactly (case-sensitive), or
        /// null.
        /// </summary>
        private XElement GetAttachmentByFileName(string fileName)
        {
            foreach (var poz in GetElements(Xml))
            {
                ILegalActAttachmentSection attachment = LegalActAttachmentSectionManager.GetAttachment(poz);
                if (attachment != null && fileName == attachment.FileName)
                {
                    return poz;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Elements the manager returns nothing for are dropped, so Attachments can be shorter than
        /// the element count. Order follows the XML.
        /// </summary>
        protected override void Parse()
        {
            List<LegalActSectionAttachment> attachments = new List<LegalActSectionAttachment>();
            foreach (XElement element in Xml.Elements("attachment"))
            {
                ILegalActAttachmentSection attachmentSection = LegalActAttachmentSectionManager.GetAttachment(element);
                if (attachmentSection != null)
                {
                    LegalActSectionAttachment attachment = attachmentSection.Parse();
                    attachments.Add(attachment);                    
                }
            }
            Attachments = attachments.AsReadOnly();
        }

        protected override void SetDefault()
        {
            Attachments = new List<LegalActSectionAttachment>().AsReadOnly();
        }

        /// <summary>
        /// Compares the full text values of the attachment elements as a multiset, where each
        /// current value cancels one equal changer value. Example: current [a, b, b] and changer
        /// [b, c] leave current [a, b] and changer [c]. That gives removals a and b and the
        /// addition c.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            List<string> currentList = new List<string>();
            foreach (var element in GetElements(currentXml))
            {
                currentList.Add(element.Value);
            }

            List<string> changerList = new List<string>();
            foreach (var element in GetElements(changerXml))
            {
                changerList.Add(element.Value);
            }
            
            // i advances only when nothing was removed, because RemoveAt shifts the next value
            // into slot i.
            for(int i = 0; currentList.Count() > i;)
            {                
                if (changerList.Contains(currentList[i]))
                {
                    changerList.RemoveAt(changerList.IndexOf(currentList[i]));
                    currentList.RemoveAt(i);
                    continue;
                }
                i++;
            }

            List<LegalActMarkModification> results = new List<LegalActMarkModification>();
            foreach (var item in currentList)
            {
                LegalActMarkModification modification = new LegalActMarkModification(Section, "attachment", "Załącznik", item, string.Empty);
                results.Add(modification);
            }

            foreach (var item in changerList)
            {
                LegalActMarkModification modification = new LegalActMarkModification(Section, "attachment", "Załącznik", string.Empty, item);
                results.Add(modification);
            }

            return results;
        }

        /// <summary>
        /// Unlike GetDiffer, these records carry the manager's DisplayName rather than the raw
        /// element text, and unreadable elements give no record. The iterator is lazy, so nothing
        /// runs until it is enumerated.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            foreach (var item in GetElements(xml))
            {
                ILegalActAttachmentSection attachment = LegalActAttachmentSectionManager.GetAttachment(item);
                if (attachment != null)
                {
                    LegalActMarkModification modification = new LegalActMarkModification(Section, "attachment", "Załącznik", attachment.DisplayName, string.Empty);
                    yield return modification;
                }
            }
        }

        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            foreach (var item in GetElements(xml))
            {
                ILegalActAttachmentSection attachment = LegalActAttachmentSectionManager.GetAttachment(item);
                if (attachment != null)
                {
                    LegalActMarkModification modification = new LegalActMarkModification(Section, "attachment", "Załącznik", string.Empty, attachment.DisplayName);
                    yield return modification;
                }
            }
        }

        protected override string GetPropertyName(string name)
        {
            return "Załącznik";
        }

        /// <summary>
        /// A null element is treated as an empty section, which lets GetDiffer compare against a
        /// section that did not exist.
        /// </summary>
        private IEnumerable<XElement> GetElements(XElement xml)
        {
            if(xml != null) return xml.Elements("attachment");
            return new List<XElement>();
        }
    }
}
