/*
 * Holds a package's internal relations and keeps their parent links usable. Loading from XML fills
 * the list through the base class, then clears the Parent of every relation whose chain of parents
 * leads back to itself, so the label and numbering walks in InternalRelation end. Add creates a
 * relation with a default file name chosen by its type, and the query methods filter the
 * underlying list by type or file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;
using Solmeren.Common.Xml;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using CommonShared.Helpers;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class InternalRelations : ZipxXmlBaseCollection<InternalRelation>
    {
        [PropertyVisibility(false)]
        protected override bool IsMainElement => true;

        public InternalRelations()
        {
        }

        public InternalRelations(XElement xml)
            : base(xml)
        {
        }

        public override void LoadXml(XElement xml)
        {
            base.LoadXml(xml);
            // The repair must run after base.LoadXml, because it inspects the list that was just
            // loaded.
            RepairRecurrentParents();
        }

        private void RepairRecurrentParents()
        {
            // Parents are cleared in list order, so in a cycle A→B→A only A loses its parent: by
            // the time B is checked, A's chain already ends, and B keeps A.
            foreach (var rel in this)
                if (IsChildAsParent(rel))
                    rel.Parent = string.Empty;
        }

        private bool IsChildAsParent(InternalRelation item)
        {
            return IsChildAsParent(item.Id, item.Parent);
        }

        /// <summary>
        /// Follows the chain up from parent and returns true if it reaches id. A loop that does not
        /// include id itself (A→B→C→B, checked for A) stops once a parent is met a second time.
        /// </summary>
        private bool IsChildAsParent(string id, string parent)
        {
            return IsChildAsParent(id, parent, new HashSet<string>());
        }

        /// <summary>
        /// A parent Id that is not in the list ends the walk with false.
        /// </summary>
        private bool IsChildAsParent(string id, string parent, HashSet<string> visited)
        {
            if (parent.IsNotNullOrEmpty() && visited.Add(parent))
            {
                var p = this.Where(x => x.Id == parent).FirstOrDefault();
                if (p.IsNotNull())
                {
                    if (p.Parent == id)
                        return true;

                    return IsChildAsParent(id, p.Parent, visited);
                }
            }
            return false;
        }

        /// <summary>
        /// An explicit filename is kept as given. Only an empty one gets a default by relationType,
        /// and types with no branch below keep it empty. The new relation is appended to the list
        /// and returned.
        /// </summary>
        public InternalRelation Add(SuperiorityType type = SuperiorityType.System, InternalRelationType relationType = InternalRelationType.Attachment,
            string id = "", string filename = "", string number = "", string title = "", string parent = "", string binaryAttachmentName = "",
            bool generateSimpleXml = false, bool drawBinaryHeader = false, string amendmentNumber = "",
            bool allowReplaceHeaderWhenMarkChanged = true, bool isConsolidation = false, bool isBinaryJustification = false, string binaryExtension = null, bool drawBinaryAsLink = false, bool drawBinaryTitle = false)
        {
            if (string.IsNullOrEmpty(filename))
            {
                if (relationType == InternalRelationType.Attachment)
                    filename = ZipxFiles.GetContentAttachmentFileName(number);
                else if (relationType == InternalRelationType.AttachmentDescriptive)
                    filename = ZipxFiles.GetContentAttachmentDescFileName(number);
                else if (relationType == InternalRelationType.Justification)
                    filename = ZipxFiles.JUSTIFICATION.FileName;
                else if (relationType == InternalRelationType.AttachmentBinary)
                {
                    if (isBinaryJustification)
                        filename = ZipxFiles.BINARY_JUSTIFICATION.FileName;
                    else
                    {
                        // The binary extension defaults to .pdf and gains a leading dot when it
                        // has none, so "docx" and ".docx" give the same name.
                        if (binaryExtension.IsNull())
                            binaryExtension = ".pdf";

                        if (!binaryExtension.StartsWith("."))
                            binaryExtension = $".{binaryExtension}";

                        // For example, number "1 a" with extension "pdf" gives "Zalacznik1_a.pdf".
                        filename = "Zalacznik" + number.ReplacePolishChars().ReplaceInvalidFileNameChars().Replace(" ", "_") + binaryExtension;
                    }
                }
            }

            var Rel = new InternalRelation
            {
                Id = id,
                FileName = filename,
                Type = type,
                RelationType = relationType,
                Title = title,
                Number = number,
                Parent = parent,
                BinaryAttachmentName = binaryAttachmentName,
                GenerateSimpleXml = generateSimpleXml,
                DrawBinaryHeader = drawBinaryHeader,
                AmendmentNumber = amendmentNumber,
                AllowReplaceHeaderWhenMarkChanged = allowReplaceHeaderWhenMarkChanged,
                IsConsolidation = isConsolidation,
                DrawBinaryAsLink = drawBinaryAsLink,
                DrawBinaryTitle = drawBinaryTitle,
                IsJustificationBinary = isBinaryJustification,
            };

            list.Add(Rel);
            return Rel;
        }

        /// <summary>
        /// Older layout: the collection's id comes from the root's id attribute, and the relations
        /// are the children of the root's first node. They are read only when that node is an
        /// element, and each one is loaded by InternalRelation.LoadXml and appended.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                Id = xml.Attribute("id").Value();
                if (xml.HasElements && xml.FirstNode is XElement el)
                {
                    foreach (var item in el.Elements())
                    {
                        var obj = new InternalRelation();
                        obj.LoadXml(item);
                        list.Add(obj);
                    }
                }
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "internal");
        }

        public bool HasBinaryAttachments()
        {
            if (list.Count > 0)
                return list.Where(xe => xe.RelationType == InternalRelationType.AttachmentBinary).Count() > 0;
            return false;
        }

        /// <summary>
        /// With no entries, the list itself is returned. Otherwise the result is a deferred query
        /// over the live list, so later additions show up when it is enumerated.
        /// </summary>
        public IEnumerable<InternalRelation> GetBinaryAttachments()
        {
            if (list.Count > 0)
                return list.Where(xe => xe.RelationType == InternalRelationType.AttachmentBinary);
            return list;
        }

        public bool ExistsByFileName(string fileName)
        {
            if (list != null && list.Count > 0)
            {
                // Both sides are lower-cased, so "A.PDF" matches "a.pdf".
                var camelFileName = fileName.ToLower();
                return list.Where(xe => xe.FileName.ToLower() == camelFileName).Count() > 0;
            }
            return false;
        }

        public bool ExistsByType(InternalRelationType type)
        {
            return list != null && list.Count > 0 && list.Where(xe => xe.RelationType == type).Count() > 0;
        }
    }
}
