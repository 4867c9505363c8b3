/*
 * Holds one external legal-basis relation: the cited act's type, title and dates, its publication
 * and source numbers split into year, number and position, and its articles and references.
 * Element names resolve under the "external" key, and two helpers turn stored strings back into
 * enums.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;
using Solmeren.Common.Xml;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using CommonShared.Helpers;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [Obsolete("Użyj SolmerenLegalBasis")]
    internal sealed class MeltazaRelation : ZipxXmlBase
    {
        #region ELEMENTS

        public string Creator { get; set; }

        public DateTime DocumentDate { get; set; }

        public string LegalActType { get; set; }

        public string PublishNumber { get; set; }

        public MeltazaRelationArticles Articles { get; set; }

        public MeltazaRelationReferences References { get; set; }

        public string Title { get; set; }

        public DateTime ValidFrom { get; set; }

        public bool IsConsolidation { get; set; }

        public string SourceNumberYear { get; set; }

        public string SourceNumberPosition { get; set; }

        public string SourceNumberNumber { get; set; }

        public string PublishNumberYear { get; set; }

        public string PublishNumberPosition { get; set; }

        public string PublishNumberNumber { get; set; }

        public bool IsInternal { get; set; }

        public int LegalBasisRelationKind { get; set; }

        public bool PrevLegalBasisAct { get; set; }

        public MeltazaRelationAttachment Attachment { get; set; }

        public string OrginalText { get; set; }
        #endregion

        public MeltazaRelation()
        {
            // Both collections start empty rather than null, so callers can add to them without a
            // check.
            Articles = new MeltazaRelationArticles();
            References = new MeltazaRelationReferences();
        }

        #region XML
        /// <summary>
        /// The body is empty, so nothing is read from the older XML layout here.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
        #endregion

        #region common
        /// <summary>
        /// Maps the stored text back to the enum by matching the enum's description.
        /// </summary>
        public LegalActType GetLegalActType()
        {
            return LegalActType.GetEnumByDescription<LegalActType>();
        }

        /// <summary>
        /// Recognises a journal from the prefix of the publication number, accepting the
        /// description or the short abbreviations. Anything else, including an empty value, counts
        /// as DzU.
        /// </summary>
        public JournalType GetJournalType()
        {
            if (PublishNumber.IsNotNullOrEmpty())
            {
                // Prefixes are tried in the order DzU, Wschodni, MP, and the first match wins; for
                // example, "M.P. poz. 5" gives MP.
                if (PublishNumber.StartsWith(JournalType.DzU.GetDescription()) || PublishNumber.StartsWith("Dz. U."))
                    return JournalType.DzU;

                if (PublishNumber.StartsWith(JournalType.Wschodni.GetDescription()))
                    return JournalType.Wschodni;

                if (PublishNumber.StartsWith(JournalType.MP.GetDescription()) || PublishNumber.StartsWith("M.P."))
                    return JournalType.MP;
            }
            return JournalType.DzU;
        }
        #endregion


    }
}
