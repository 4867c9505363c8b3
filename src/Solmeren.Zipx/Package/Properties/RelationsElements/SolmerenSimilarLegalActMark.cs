/*
 * Identifies a legal act by type, number, date, issuing body in two grammatical forms, and title;
 * SolmerenSimilarLegalAct.GetDecisionRelation filters relations on its Type.
 */
using Solmeren.Zipx.Extensions;
using CommonShared.Enumerations;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActMark
        : ZipxXmlBase
    {
        public LegalActType Type { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Nullable, so an act whose date is unknown keeps null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public string LegislativeBodyGenitive { get; set; }
        public string Title { get; set; }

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
