/*
 * Keeps the list of InternalRelation entries and creates new ones with generated file names. After
 * XML is loaded, it clears each Parent reference that would lead an entry back to itself, so that
 * InternalRelation.GetFullNumber's climb up the Parent chain can end. Add derives a file name from
 * the relation type and number when none is given, then appends the entry to the underlying list.
 * The query helpers filter that list by relation type or by file name.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Legislator.Enumerations;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class InternalRelations : ZipxXmlBaseCollection<InternalRelation>
    {

        #region constructors...

        public InternalRelations()
            : base()
        {

        }

        public InternalRelations(XElement xml)
            : base(xml)
        {

        }
        #endregion

        #region overrides...


        [PropertyVisibility(false)]
        protected override bool IsMainElement
        {
            get { return true; }
        }

        public override void LoadXml(XElement xml)
        {
            base.LoadXml(xml);
            // Must follow base.LoadXml, because the repair reads the Id and Parent values that the
            // load has just filled in.
            RepairRecurrentParents();
        }

        /// <summary>
        /// Usuwa rekurencje w tworzeniu załączników.
        /// </summary>
        void RepairRecurrentParents()
        {

            // Items are handled in list order, and each clear takes effect at once. In a cycle
            // A→B→A, A is cleared first; B's walk then reaches A's empty Parent, so B keeps A as
            // its parent and the cycle is broken.
            foreach (var attachment in this)
            {
                if (IsChildAsParent(attachment))
                {
                    attachment.Parent = string.Empty;
                }
            }
        }

        /// <summary>
        /// Checks whether following item's Parent chain leads back to item itself.
        /// </summary>
        bool IsChildAsParent(InternalRelation item)
        {
            return IsChildAsParent(item.Id, item.Parent);
        }

        /// <summary>
        /// Walks up from parent and returns true if the chain reaches id again. It stops with false
        /// at an empty parent, at an id that is not in the collection or at a parent met before.
        /// </summary>
        bool IsChildAsParent(string id, string parent)
        {
            return IsChildAsParent(id, parent, new HashSet<string>());
        }

        /// <summary>
        /// visited ends walks through cycles that do not contain id. For example, in C→A→B→A the
        /// walk from C visits A, then B, then meets A again and returns false, so C keeps its
        /// Parent.
        /// </summary>
        bool IsChildAsParent(string id, string parent, HashSet<string> visited)
        {
            if (parent.IsNotNullOrEmpty() && visited.Add(parent))
            {
                // With duplicate Ids, only the first match in list order is followed, the same one
                // GetFullNumber picks.
                var parentItem = this.Where(x => x.Id == parent).FirstOrDefault();
                if (parentItem.IsNotNull())
                {
                    // A self-parent, where Parent equals Id, is caught on the first step because
                    // parentItem is the item itself.
                    if (parentItem.Parent == id)
                        return true;
                    else
                        return IsChildAsParent(id, parentItem.Parent, visited);
                }
            }
            return false;
        }

        /// <summary>
        /// Builds an InternalRelation from the arguments and appends it. Unlike LoadXml, it runs no
        /// Id or Parent-cycle checks. Fields that are not arguments, such as the tracking-change
        /// flags and IsFormatted, keep the constructor defaults.
        /// </summary>
        public InternalRelation Add(SuperiorityType type = SuperiorityType.Low,
            InternalRelationType relationType = InternalRelationType.Attachment,
            string id = "",
            string filename = "",
            string number = "",
            string title = "",
            string parent = "",
            string binaryAttachmentName = "",
            bool generateSimpleXml = false,
            bool drawBinaryHeader = false,
            string amendmentNumber = "",
            bool allowReplaceHeaderWhenMarkChanged = true,
            bool isConsolidation = false,
            bool isBinaryJustification = false,
            string binaryExtension = null,
            bool drawBinaryAsLink = false,
            bool drawBinaryTitle = false
            )
        {


            // A given filename is used unchanged, and binaryExtension is then ignored.
            if (string.IsNullOrEmpty(filename))
            {
                #region set filename for new document

                if (relationType == InternalRelationType.Attachment)
                {
                    // Number "2" gives "AttachmentData2.dat"; an empty number gives
                    // "AttachmentData.dat".
                    filename = "AttachmentData" + number + ".dat";
                }
                else if (relationType == InternalRelationType.AttachmentDescriptive)
                {
                    filename = "AttachmentDescData" + number + ".dat";
                }
                else if (relationType == InternalRelationType.Justification)
                {
                    // The number is left out, so every text justification gets the same file name.
                    filename = "JustificationData" + ".dat";
                }
                else if (relationType == InternalRelationType.AttachmentBinary)
                {
                    if (isBinaryJustification) //podobnie jak dla tekstowego uzasadnienia.
                    {
                        // A binary justification is always named Justification.pdf, whatever
                        // binaryExtension holds.
                        filename = "Justification" + ".pdf";
                    }
                    else
                    {
                        // A null extension becomes ".pdf". A value with no leading dot, such as
                        // "docx", becomes ".docx", and an empty string becomes ".".
                        if (binaryExtension.IsNull())
                        {
                            binaryExtension = ".pdf";
                        }
                        if (!binaryExtension.StartsWith("."))
                        {
                            binaryExtension = "." + binaryExtension;
                        }
                        // The number goes through ReplacePolishChars and
                        // ReplaceInvalidFileNameChars, then its spaces become underscores.
                        filename = "Zalacznik" + number.ReplacePolishChars().ReplaceInvalidFileNameChars().Replace(" ", "_") + binaryExtension;
                    }
                }
                #endregion
            }

            // Relation types that no branch above handles keep the filename as passed, whether
            // empty or null.
            var internalRelation = new InternalRelation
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
                IsJustificationBinary = isBinaryJustification
            };

            list.Add(internalRelation);
            // The returned object is the one stored in the list, so later edits to it change the
            // stored entry.
            return internalRelation;
        }
        #endregion


        #region import from xml

        /// <summary>
        /// Reads the older layout. The root's id attribute becomes this collection's Id, and each
        /// child element of the root's first node is loaded as one InternalRelation.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                this.Id = xml.Attribute("id").Value;
                if (xml.HasElements)
                {
                    // If the first node is text or a comment, the cast gives null and nothing is
                    // imported, even when later nodes are elements.
                    XElement relations = xml.FirstNode as XElement;
                    if (relations != null)
                    {
                        foreach (var xo in relations.Elements())
                        {
                            InternalRelation newAtt = new InternalRelation();
                            newAtt.LoadXml(xo);
                            list.Add(newAtt);
                        }
                    }
                }
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "internal");
        }

        #endregion

        #region methods...

        public bool HasBinaryAttachments()
        {
            if (list.Count > 0)
            {
                // True when at least one entry has type AttachmentBinary.
                return list.Where(xe => xe.RelationType == InternalRelationType.AttachmentBinary).Count() > 0;
            }

            return false;
        }

        public IEnumerable<InternalRelation> GetBinaryAttachments()
        {
            // Both results are live views. The filter is evaluated lazily, and for an empty list
            // the list itself is returned, so items added afterwards appear in it unfiltered.
            if (list.Count > 0)
            {
                return list.Where(xe => xe.RelationType == InternalRelationType.AttachmentBinary);
            }

            return list;
        }


        public bool ExistsByFileName(string fileName)
        {
            // Compares case-insensitively through ToLower, so "A.PDF" matches "a.pdf". When the
            // list is non-empty, neither fileName nor any stored FileName may be null.
            return list != null
                && list.Count > 0
                && list.Where(xe => xe.FileName.ToLower() == fileName.ToLower()).Count() > 0;
        }

        public bool ExistsByType(InternalRelationType type)
        {
            // True when any entry has the given type; false for an empty list.
            return list != null
                && list.Count > 0
                && list.Where(xe => xe.RelationType == type).Count() > 0;
        }
        #endregion
    }
}
