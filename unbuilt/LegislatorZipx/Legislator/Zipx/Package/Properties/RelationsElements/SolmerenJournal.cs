/*
 * Identifies one journal publication by type, year, optional number and position, and formats it
 * two ways. PublishNumber gives a dotted symbol, and ToString gives a readable phrase.
 */
using CommonShared.Extensions;
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Xml.Linq;
using CommonShared.Enumerations;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenJournal: ZipxXmlBase
    {
        public int Year { get; set; }
        public int Position { get; set; }
        public int? Number { get; set; }
        public JournalType Type { get; set; }

        public SolmerenJournal() :base()
        {

        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }

        /// <summary>
        /// Wydawca/Rok[.Nr].Poz - symbol aktu prawnego w systemie SOLMEREN
        /// </summary>
        public string PublishNumber
        {
            // Joins Type's description (after RemoveLastChar(".")), Year, Number (only when it has
            // a value) and Position with dots. For a description D, Year 2020, Number 5 and
            // Position 12 this gives "D.2020.5.12"; without a Number it gives "D.2020.12".
            get { return Type.GetDescription().RemoveLastChar(".") + "." + Year + "." + ((Number.HasValue) ? Number.Value + "." : string.Empty) + Position; }
        }

        public override string ToString()
        {
            // Builds GetZTPName of Type, then " z 2020", " Nr 5" only when Number has a value, and
            // " poz. 12".
            return Type.GetZTPName() + " z " + Year + ((Number.HasValue) ? " Nr " + Number.Value : string.Empty) + " poz. " + Position;
        }
    }
}
