/*
 * Describes one internal relation of a package (an attachment, binary attachment, justification or
 * Osr entry) and derives file names, labels and dotted numbers from it. Relations nest through
 * Parent, which holds another relation's Id. Methods that need that chain take the owning
 * InternalRelations collection and look parents up in it. The label from ToString is rebuilt on
 * each call until SetDescription caches a fuller one.
 */
using System;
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
    [IdPropertyVisibility(true)]
    public class InternalRelation:ZipxXmlBase
    {
        #region const

        public const string DEFAULT_EXTENSION = ".dat";

        #endregion

        #region Properity

        public SuperiorityType Type { get; set; }

        public string FileName { get; set; }

        public InternalRelationType RelationType { get; set; }

        public string Number { get; set; }

        public string AmendmentNumber { get; set; }

        public string Title { get; set; }

        public string BinaryAttachmentName { get; set; }

        public string Parent { get; set; }

        public bool IsFormatted { get; set; }

        public bool GenerateSimpleXml { get; set; }

        public bool DrawBinaryHeader { get; set; }

        public bool DrawBinaryTitle { get; set; }

        public bool DrawBinaryAsLink { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowReplaceHeaderWhenMarkChanged { get; set; }

        public bool IsConsolidation { get; set; }

        public bool IsJustificationBinary { get; set; }

        public bool IsOsrBinary { get; set; }

        public bool AddedInTrackingChangesMode { get; set; }

        public bool DeleteInTrackingChangesMode { get; set; }

        public string UserWhoAddAnAttachment { get; set; }

        public bool AcceptedOrRejected { get; set; }

        #endregion

        /// <summary>
        /// Cached label written by SetDescription. While it is empty, ToString computes a shorter
        /// label on every call.
        /// </summary>
        private string _toString = "";

        public InternalRelation()
        {
            Number = "";
            Title = "";
            BinaryAttachmentName = "";
            AmendmentNumber = "";
            AllowReplaceHeaderWhenMarkChanged = true;
            IsConsolidation = false;
            IsJustificationBinary = false;
            IsOsrBinary = false;
            DrawBinaryTitle = false;
            DrawBinaryAsLink = false;
            DeleteInTrackingChangesMode = false;
            AddedInTrackingChangesMode = false;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "internal");
        }

        /// <summary>
        /// Starts from FileName and, for the listed types, replaces it by formatting the type's
        /// element name as a pattern; any other type keeps FileName. For AttachmentBinary the full
        /// number is sanitized (Polish characters and invalid file-name characters replaced, spaces
        /// turned into underscores), and FileName's extension is passed as a second argument.
        /// </summary>
        public string GetDefaultFileName(InternalRelations relations)
        {
            var fileName = FileName;
            switch (RelationType)
            {
                case InternalRelationType.Attachment:
                    fileName = InternalRelationType.Attachment.GetElementName().FormatString(GetFullNumber(relations));
                    break;
                case InternalRelationType.AttachmentBinary:
                    fileName = InternalRelationType.AttachmentBinary.GetElementName().FormatString(GetFullNumber(relations).ReplacePolishChars().ReplaceInvalidFileNameChars().Replace(" ", "_"), FileName.FileGetExt(true));
                    break;
                case InternalRelationType.Justification:
                    fileName = InternalRelationType.Justification.GetElementName();
                    break;
                case InternalRelationType.Osr:
                    fileName = InternalRelationType.Osr.GetElementName();
                    break;
                case InternalRelationType.AttachmentDescriptive:
                    fileName = InternalRelationType.AttachmentDescriptive.GetElementName().FormatString(GetFullNumber(relations));
                    break;
            }
            return fileName;
        }

        public override string ToString()
        {
            // Without the collection the depth of nesting is unknown, so a child gets a single "
            // :: " prefix whatever its depth.
            if (_toString.IsNotNullOrEmpty())
                return _toString;

            var strRelID = GetRelationTypeDescription();

            if(Parent.IsNotNullOrEmpty())
                strRelID = " :: " + strRelID;

            return strRelID;
        }

        /// <summary>
        /// Adds one ":: " for each ancestor found in relations. For example, an .lws attachment
        /// numbered 3 with a parent and a grandparent becomes ":: :: Załącznik Nr 3". Call it once
        /// the collection is complete; an ancestor not yet present stops the prefix early.
        /// </summary>
        public void SetDescription(InternalRelations relations)
        {
            _toString = GetRelationTypeDescription();
            if (Parent.IsNotNullOrEmpty())
                _toString = GetParentToString(Parent, relations) + _toString;
        }

        /// <summary>
        /// Walks up without a visited set, so Parent chains must be acyclic here;
        /// InternalRelations.LoadXml clears cyclic parents of loaded relations. The walk ends at
        /// the first Id that is not in relations.
        /// </summary>
        private string GetParentToString(string parent, InternalRelations relations)
        {
            var strRelID = string.Empty;
            if (parent.IsNotNullOrEmpty())
            {
                var parentRelation = relations.Where(x => x.Id == parent).FirstOrDefault();
                if (parentRelation.IsNotNull())
                {
                    strRelID = ":: ";
                    if (parentRelation.Parent.IsNotNullOrEmpty())
                        strRelID += GetParentToString(parentRelation.Parent, relations);
                }
            }
            return strRelID;
        }

        public string GetRelationTypeDescription()
        {
            var strRelID = string.Empty;

            // The .lws check is case-sensitive, unlike the Is… helpers below.
            if (FileName.IsNotNullOrEmpty() && FileName.EndsWith(".lws"))
                strRelID = "Załącznik";
            else
                strRelID = RelationType.GetDescription();

            // Justification and Osr never get " Nr "; for example, an Attachment numbered 2 gives
            // its description followed by " Nr 2".
            if (!string.IsNullOrEmpty(Number) && RelationType != InternalRelationType.Justification && RelationType != InternalRelationType.Osr)
                strRelID = strRelID + " Nr " + Number;
            return strRelID;
        }

        /// <summary>
        /// Joins the numbers of all ancestors with dots, root first: child "1" under parent "3"
        /// under root "2" gives "2.3.1". When Parent names an Id that is not in relations, only the
        /// own Number is returned.
        /// </summary>
        public string GetFullNumber(InternalRelations relations)
        {
            if (!string.IsNullOrEmpty(Parent))
                foreach (InternalRelation r in relations)
                    if (r.Id == Parent)
                        return r.GetFullNumber(relations) + "." + Number;
            return Number;
        }

        public bool IsPdf() { return FileName.IsNotNullOrEmpty() && FileName.ToLower().EndsWith(".pdf"); }

        public bool IsZipx() { return FileName.IsNotNullOrEmpty() && FileName.ToLower().EndsWith(".zipx"); }

        public bool IsWorksheet() { return FileName.IsNotNullOrEmpty() && FileName.ToLower().EndsWith(".lws"); }

        public bool IsXml() { return FileName.IsNotNullOrEmpty() && FileName.ToLower().EndsWith(".xml"); }
        public bool IsGml() { return FileName.IsNotNullOrEmpty() && FileName.ToLower().EndsWith(".gml"); }

        /// <summary>
        /// Justification and Osr, matched by type or by the binary flag, get their fixed
        /// descriptions. Anything else gets "Załącznik" followed by the full number when relations
        /// is given, or the own Number otherwise, for example "Załącznik 2.1". With no number, only
        /// the bare prefix is returned.
        /// </summary>
        public string GetTabName(InternalRelations relations = null)
        {
            if (IsJustificationBinary || RelationType == InternalRelationType.Justification)
                return InternalRelationType.Justification.GetDescription();

            if (IsOsrBinary || RelationType == InternalRelationType.Osr)
                return InternalRelationType.Osr.GetDescription();

            var prefix = "Załącznik";
            var num = !relations.IsNull() ? GetFullNumber(relations) : Number;
            if (num.IsNotNullOrEmpty())
                prefix = $"{prefix} {num}";
            return prefix.Trim();
        }

    }
}
