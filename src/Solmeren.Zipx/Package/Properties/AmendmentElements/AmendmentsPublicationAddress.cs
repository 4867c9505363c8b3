using System;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Attributes;
using Solmeren.Zipx.Xml;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    /// <summary>
    /// Holds a reference to a position in an official journal. The constructor defaults and the
    /// previous-version XML fallbacks use the same values, and year 1900 marks an address that was
    /// never set.
    /// </summary>
    public class AmendmentsPublicationAddress : ZipxXmlBase
    {
        public const string PUBLICATION_ADDRESS = "publication-address";

        public OfficialJournalType JournalType { get; set; }

        public OfficialJournal JournalName { get; set; }

        public int Year { get; set; }

        public int Number { get; set; }

        public int Position { get; set; }

        [PropertyVisibility(false)]
        public bool IsEmpty => Year == 1900;

        public AmendmentsPublicationAddress()
        {
            JournalType = OfficialJournalType.DZIENNIK_USTAW;
            JournalName = OfficialJournal.MAZOWIECKI;
            Year = 1900;
            Number = 1;
            Position = 1;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Each missing attribute falls back to the value the constructor sets, so a bare
                // element imports as an empty address.
                JournalType = (OfficialJournalType)typeof(OfficialJournalType).GetEnumByNameString(xml.Attribute("journal-type").Value("DZIENNIK_USTAW"));
                JournalName = (OfficialJournal)typeof(OfficialJournal).GetEnumByNameString(xml.Attribute("journal-name").Value("MAZOWIECKI"));
                Year = xml.Attribute("year").Value("1900").ToInt();
                Number = xml.Attribute("number").Value("1").ToInt();
                Position = xml.Attribute("position").Value("1").ToInt();

            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }

        public override string ToString()
        {
            string data = string.Empty;

            // For year 2020, number 5 and position 10, the text is the journal's category followed
            // by " z 2020 r. Nr 5, poz. 10". Number 0 drops the "Nr 5, " part.
            data += $"{JournalName.GetCategory()} z {Year.ToString()} r. ";

            if (Number != 0)
            {
                data += "Nr " + Number;
                data += ", ";
            }


            data += "poz. " + Position.ToString();

            return data;
        }
    }
}
