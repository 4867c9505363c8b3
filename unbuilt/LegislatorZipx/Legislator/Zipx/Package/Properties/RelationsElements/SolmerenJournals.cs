/*
 * Collection of SolmerenJournal items on ZipxXmlBaseCollection, used as a fragment's
 * JournalReferences. It has no older-layout import, and element names come from Get with
 * "external".
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenJournals : ZipxXmlBaseCollection<SolmerenJournal>
    {
        public SolmerenJournals()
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
