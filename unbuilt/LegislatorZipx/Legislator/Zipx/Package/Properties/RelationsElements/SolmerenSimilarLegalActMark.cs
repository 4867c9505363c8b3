/*
 * Identifies a legal act by type, number, optional date, legislative body in nominative and
 * genitive forms, and title. It serves as the LegalActMark whose Type
 * SolmerenSimilarLegalAct.GetDecisionRelation tests.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActMark: ZipxXmlBase
    {
        public LegalActType Type { get; set; }
        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public string LegislativeBodyGenitive { get; set; }
        public string Title { get; set; }
        

        public SolmerenSimilarLegalActMark()
            : base()
        {

        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }
}
