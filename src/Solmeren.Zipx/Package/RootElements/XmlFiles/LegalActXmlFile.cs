/*
 * Wraps a legal act's XML root together with its metadata Mark, the detected editor version and
 * its attachments. The XElement constructor brings the nazwa of the metryka element in line with
 * the root name, loads the Mark, passes the XML to SetValues, detects the editor and copies the
 * signed state into the Mark. The XElement-plus-Mark constructor also gives fresh ids, strips
 * signatures and replaces the metadata element with the given Mark. The Mark-only constructor
 * starts from the Mark's empty template. The attachment lists and the signed flag are cached after
 * their first read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    internal partial class LegalActXmlFile : ILegalActXmlFile, IEnumerable<LegalActXmlAttachment>, IEnumerable
    {
        public XElement XmlDocument { get; private set; }
        public XElement XmlDocumentWithNamespace { get; private set; }
        public Mark Mark { get; private set; }

        public EditorVersion EditorVersion { get; private set; }

        public string Id
        {
            get
            {
                // Returns an empty string, not null, when there is no document or no id attribute.
                if (XmlDocument != null)
                {
                    if (XmlDocument.Attribute("id") == null)
                        return string.Empty;
                    return XmlDocument.Attribute("id").Value;
                }
                return string.Empty;
            }
        }

        public LegalActXmlAttachment[] BinaryAttachments 
        { 
            get
            {
                // The list is built on first read and never rebuilt, so attachment elements added
                // or removed afterwards are not reflected. ToArray hands out a copy, so callers
                // cannot change the cache.
                if (binaryAttachments == null)
                {
                    SetBinaryAttachments();
                }
                return binaryAttachments.ToArray();
            }
        }
        public LegalActXmlAttachment[] InternalAttachments 
        {
            get
            {
                if (internalAttachments == null)
                {
                    SetInternalAttachments();
                }
                return internalAttachments.ToArray();
            }
        }
        public LegalActXmlAttachment[] AllAttachments 
        { 
            get
            {
                var allAttachments = new List<LegalActXmlAttachment>();
                allAttachments.AddRange(InternalAttachments);
                allAttachments.AddRange(BinaryAttachments);
                // Ordering uses the default string comparison on Number, not numeric order: "1",
                // "2", "10" come out as "1", "10", "2", and null numbers come first.
                return allAttachments.OrderBy(xe => xe.Number).ToArray();
            }
        }
        public bool HasAttachments
        {
            get
            {
                // Counts only elements named exactly zalacznik with no namespace, below the root,
                // whereas the attachment lists match on local name alone.
                return XmlDocument.DescendantsAndSelf().Elements("zalacznik").Count()>0;
            }
        }

        /// <summary>
        /// Cached after the first check; RemoveSingnatures clears the cached value.
        /// </summary>
        public bool IsSigned 
        {
            get
            {
                if (!isSigned.HasValue)
                {
                    // A null document returns false without caching it, so a later read checks
                    // again.
                    if (XmlDocument == null)
                        return false;

                    // Only direct children of the root are checked, and the Signature local name
                    // matches in any namespace.
                    var signature = XmlDocument.Elements().Where(x => x.Name.LocalName == SIGNATURE).FirstOrDefault();
                    isSigned = signature.IsNotNull();
                }

                return isSigned.Value;
            }
        }

        private const string SIGNATURE = "Signature";

        private LegalActXmlFile()
        {

        }
        
        /// <summary>
        /// Null means the list has not been read yet; the properties build it lazily.
        /// </summary>
        private List<LegalActXmlAttachment> binaryAttachments;
        private List<LegalActXmlAttachment> internalAttachments;
        /// <summary>
        /// Null means unknown; IsSigned computes the value and RemoveSingnatures resets it.
        /// </summary>
        private bool? isSigned;

        internal LegalActXmlFile(XElement xml)
            : this()
        {
            if (xml != null)
            {
                Mark = new Mark();
                // Takes the first metryka or metryczka in document order, including the root
                // itself.
                var markNode = xml.DescendantsAndSelf()
                    .Where(x => x.Name.LocalName == "metryka" || x.Name.LocalName == "metryczka")
                    .FirstOrDefault();
                // The check is a substring test. With root "uchwala", a nazwa of "projekt-uchwala"
                // is kept, while "akt" is replaced with "uchwala".
                if (markNode.IsNotNull() && !markNode.Attribute("nazwa").Value().Contains(xml.Name.LocalName))
                {
                    markNode.AddOrUpdateAttribute("nazwa", xml.Name.LocalName);
                }
                Mark.SetLegalActMark(markNode);

                SetValues(xml);
                SetEditorVersion(xml);
                // This can only raise the flag: a Mark that already says signed stays signed, even
                // when the document has no Signature element.
                if (!Mark.IsSigned)
                {
                    Mark.IsSigned = IsSigned;
                }
            }
        }

        /// <summary>
        /// Creates XML document with legal-act root element, sets a new identifier,
        /// removes signatures and replaces the metadata element.
        /// </summary>
        /// <param name="xml">XElement to use as main element in schema.</param>
        /// <param name="mark">Mark used with schema.</param>
        internal LegalActXmlFile(XElement xml, Mark mark)
            : this(xml)
        {
            // The Mark loaded by this(xml) is replaced by the given one. ReplaceMark runs last so
            // the document's metadata element comes from this Mark.
            Mark = mark;
            SetOid();
            RemoveSingnatures();
            ReplaceMark(mark);
        }

        internal LegalActXmlFile(Mark mark)
        {
            Mark = mark;

            // If the template is null, XmlDocument is never set: Id then returns empty and
            // IsSigned returns false.
            var firstXml = Mark.GetEmptyLegalAct();

            if (firstXml != null)
            {
                SetValues(firstXml);
                SetEditorVersion(firstXml);
            }
        }

        public IEnumerable<XElement> GetElements(string baseElement, params string[] children)
        {
            // Returns the direct children, with local names in children, of every element whose
            // local name is baseElement. An empty children array yields nothing.
            var el = XmlDocument.Descendants().Where(x => x.Name.LocalName == baseElement);

            return el.Elements().Where(r => children.Contains(r.Name.LocalName));
        }

        /// <summary>
        /// Add new element of specified type to the Xml document root element.
        /// </summary>
        /// <param name="elementName">The new element name.</param>
        /// <param name="content">New element values.</param>
        public void SetElement(string elementName, params XObject[] content)
        {
            if (XmlDocument != null)
            {
                // The new element takes the root's namespace and is appended as the last child.
                // Nothing happens when there is no document.
                var name = XName.Get(elementName, XmlDocument.Name.NamespaceName);
                var element = new XElement(name, content);
                XmlDocument.Add(element);
            }
        }

        public void RemoveSingnatures()
        {
            var locked = XmlDocument.Attribute("zablokowany");
            if (locked != null)
            {
                // The lock attribute is changed only if it exists; it is never added.
                locked.Value = LockedAttribute.GetValue(BooleanValues.False);
            }

            // Only direct-child Signature elements are removed. Extensions.Remove copies the
            // sequence first, so removing while the query filters the same children works.
            // Mark.IsSigned is not updated here.
            var signature = XmlDocument.Elements().Where(xe => xe.Name.LocalName == SIGNATURE);
            if (signature.Count() > 0)
            {
                signature.Remove();
            }
            // Clearing the cache makes the next IsSigned read check the document again.
            isSigned = null;
        }
        
        /// <summary>
        /// Gives the root a fresh id, then gives the id of the elements named like the root a new
        /// value through RenameAttributeValue, passing the root name.
        /// </summary>
        private void SetOid()
        {
            if (XmlDocument.Attribute("id") == null) 
            {
                XmlDocument.Add(new XAttribute("id", string.Empty.GenerateId()));
            }
            else
            {
                XmlDocument.Attribute("id").Value = string.Empty.GenerateId();
            }

            XmlDocument.RenameAttributeValue("id", string.Empty.GenerateId(), new string[] {XmlDocument.Name.LocalName});
        }

        /// <summary>
        /// Detection scans the comment nodes of the element passed in, so the result depends on
        /// that element and not on XmlDocument.
        /// </summary>
        private void SetEditorVersion(XElement x)
        {
            var service = new EditorVersionService();
            service.GetEditorVersion(x);
            EditorVersion = service.GetEditorVersion(x);
        }

        /// <summary>
        /// Sets q's nazwa attribute to the root's local name, adding the attribute when it is
        /// absent; when the two already match, nothing changes.
        /// </summary>
        private void RepairLegalActTypeAttribute(XElement q)
        {
            //poprawiamy typ aktu w metryce (jeżeli jest niezgodna z XMLem)
            if (XmlDocument.Name.LocalName != q.Attribute("nazwa").Value())
            {
                if (q.Attribute("nazwa") != null)
                {
                    q.Attribute("nazwa").Value = XmlDocument.Name.LocalName;
                }
                else
                {
                    q.Add(new XAttribute("nazwa", XmlDocument.Name.LocalName));
                }
            }
        }

        private void SetBinaryAttachments()
        {
            if (binaryAttachments == null)
            {
                binaryAttachments = new List<LegalActXmlAttachment>();
            }
            else
            {
                binaryAttachments.Clear();
            }
            var binaryAttchs = GetBinaryAttachments();
            foreach (var ba in binaryAttchs)
            {
                // A binary attachment without a nazwa attribute is dropped, while internal
                // attachments are kept without that condition.
                if (ba.Attribute("nazwa") != null)
                {
                    var attachement = new LegalActXmlAttachment(ba, Mark);
                    binaryAttachments.Add(attachement);
                }
            }
        }

        private void SetInternalAttachments()
        {
            if (internalAttachments == null)
            {
                internalAttachments = new List<LegalActXmlAttachment>();
            }
            else
            {
                internalAttachments.Clear();
            }
            // Includes nested zalacznik elements; each nested one gets the id of its enclosing
            // attachment as ParentId.
            var intAttachs = GetInternalAttachments();
            foreach (var ba in intAttachs)
            {
                var attachement = new LegalActXmlAttachment(ba, Mark);
                internalAttachments.Add(attachement);
            }
        }

        private IEnumerable<XElement> GetBinaryAttachments()
        {
            // DescendantsAndSelf also lets the root itself count when it is a binary attachment
            // element.
            var query =
                XmlDocument.DescendantsAndSelf().Where(e => e.Name.LocalName == "zalacznik_bin" || e.Name.LocalName == "zalacznik-bin");
                
            return query;
        }

        private IEnumerable<XElement> GetInternalAttachments()
        {
            var query =
                XmlDocument.DescendantsAndSelf().Where(e => e.Name.LocalName == "zalacznik");

            return query;
        }

        private void ReplaceMark(Mark mark)
        {
            //replace metadata element
            var xm = XmlDocument.Elements().Where(xe => xe.Name.LocalName == "metryczka" || xe.Name.LocalName == "metryka");
            // Only direct-child metadata elements are removed. The Mark's XML is then inserted as
            // the first child of the root.
            if (xm.Count() > 0)
            {
                xm.Remove();
            }
            XmlDocument.AddFirst(mark.GetMarkXml());
        }

        #region IEnumerable<LegalActAttachment>
        /// <summary>
        /// Enumerates the binary list directly; it is built on first use if not yet read.
        /// </summary>
        public IEnumerator<LegalActXmlAttachment> GetEnumerator()
        {
            if (binaryAttachments == null)
            {
                SetBinaryAttachments();
            }
            // Yields only binary attachments, straight from the cached list without copying;
            // internal attachments are not enumerated.
            return binaryAttachments.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
