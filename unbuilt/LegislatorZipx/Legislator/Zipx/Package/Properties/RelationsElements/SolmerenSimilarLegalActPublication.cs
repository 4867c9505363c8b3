/*
 * Holds where an act was published (year, journal number, position, symbol and date) and builds
 * relative URL fragments from these values. The zipx, lapx and pdf fragments treat JournalNumber 0
 * as absent and then drop that path segment.
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActPublication: ZipxXmlBase
    {
        public int Year { get; set; }
        public int Position { get; set; }
        public int JournalNumber { get; set; }
        public string Symbol { get; set; }
        public DateTime? Date { get; set; }

        public SolmerenSimilarLegalActPublication()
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

        public string GetActDetailsUrlFragment()
        {
            // Always includes book, even for 0. Year 2020, JournalNumber 0 and Position 12 give
            // "ActDetails.aspx?year=2020&book=0&poz=12".
            return string.Format("ActDetails.aspx?year={0}&book={1}&poz={2}", this.Year, this.JournalNumber, this.Position);
        }

        public string GetActZipxUrlFragment()
        {
            // With Symbol S, Year 2020 and Position 12, JournalNumber 0 gives
            // "S/2020/12/oryginal/plik.zipx", and JournalNumber 3 gives
            // "S/2020/3/12/oryginal/plik.zipx".
            if (this.JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/oryginal/plik.zipx", this.Symbol, this.Year, this.Position);
            }
            return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.zipx", this.Symbol, this.Year, this.JournalNumber, this.Position);
        }

        public string GetActLapxUrlFragment()
        {
            // Same path layout as the zipx fragment, ending in plik.lapx.
            if (this.JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/oryginal/plik.lapx", this.Symbol, this.Year, this.Position);
            }
            return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.lapx", this.Symbol, this.Year, this.JournalNumber, this.Position);
        }

        public string GetActPdfUrlFragment()
        {
            // Same segments, but without "oryginal" and ending in akt.pdf.
            if (this.JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/akt.pdf", this.Symbol, this.Year, this.Position);
            }
            return string.Format("{0}/{1}/{2}/{3}/akt.pdf", this.Symbol, this.Year, this.JournalNumber, this.Position);
        }

    }
}
