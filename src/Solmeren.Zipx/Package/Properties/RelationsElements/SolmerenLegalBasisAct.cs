/*
 * Describes one act in the legal-basis tree and holds its units as a collection of
 * SolmerenLegalBasisUnit. Internal and external details sit in separate objects, and both
 * publish-number properties read through ExternalActInfo.Journal, falling back to an empty string.
 * GetXml always goes through the base overload with true.
 */
using Solmeren.Zipx.Extensions;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisAct
        : ZipxXmlBaseCollection<SolmerenLegalBasisUnit>
    {
        public string Display { get; set; }
        public int SolmerenBeltetoId { get; set; }
        public string Link { get; set; }
        public LegalBasisRelationKind RelationKind { get; set; }
        /// <summary>
        /// PW only
        /// </summary>
        public bool IsInternal { get; set; }
        public string Title { get; set; }
        public string ShortTitle { get; set; }

        /// <summary>
        /// Nothing here decides which of InternalActInfo and ExternalActInfo is filled; only
        /// ExternalActInfo feeds the publish-number properties.
        /// </summary>
        public SolmerenLegalBasisActInternal InternalActInfo { get; set; }

        public SolmerenLegalBasisActExternal ExternalActInfo { get; set; }

        // zewnetrzne
        public BELTETOLegalActStatus Status { get; set; }
        public LegalActType Type { get; set; }
        public DateTime? Date { get; set; }
        public string Tag { get; set; }

        /// <summary>
        /// Returns the journal's dotted key, such as "&lt;description&gt;.2017.1544"; an act with
        /// no external info or no journal yields an empty string rather than null, so callers can
        /// concatenate it directly.
        /// </summary>
        public string PublishNumber
        {
            get
            {
                var strPublishNumber = string.Empty;
                // The && short-circuits, so Journal is never read when ExternalActInfo fails the
                // check.
                if (this.ExternalActInfo.IsNotNull() && this.ExternalActInfo.Journal.IsNotNull())
                {
                    strPublishNumber = this.ExternalActInfo.Journal.PublishNumber;
                }

                return strPublishNumber;
            }
        }

        /// <summary>
        /// Uses SolmerenJournal.ToString(); returns an empty string when the external info or its
        /// journal is missing.
        /// </summary>
        public string PublishNumberDisplay
        {
            get
            {
                var strPublishNumber = string.Empty;
                if (this.ExternalActInfo.IsNotNull() && this.ExternalActInfo.Journal.IsNotNull())
                {
                    strPublishNumber = this.ExternalActInfo.Journal.ToString();
                }

                return strPublishNumber;
            }
        }

        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }

        /// <summary>
        /// Passes true to the base GetXml overload so every parameterless serialization of an act
        /// takes that one path, as SolmerenLegalBasisUnit does too.
        /// </summary>
        public override XElement GetXml()
        {
            return GetXml(true);
        }
        #endregion
    }
}
