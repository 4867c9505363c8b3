/*
 * Locates a similar act's publication by symbol, year, journal number and position, and builds
 * relative URL fragments for its details page and for its zipx, lapx and PDF files. A
 * JournalNumber of 0 drops that segment from the three file paths.
 */
using Solmeren.Zipx.Extensions;
using CommonShared.Enumerations;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActPublication
        :ZipxXmlBase
    {
        public int Year { get; set; }
        public int Position { get; set; }
        public int JournalNumber { get; set; }
        public string Symbol { get; set; }
        public DateTime? Date { get; set; }
        
        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }

        /// <summary>
        /// Always writes the book parameter, even when it is 0: Year 2017, JournalNumber 0,
        /// Position 1544 gives "ActDetails.aspx?year=2017&amp;book=0&amp;poz=1544".
        /// </summary>
        public string GetActDetailsUrlFragment()
        {
            return string.Format("ActDetails.aspx?year={0}&book={1}&poz={2}", this.Year, this.JournalNumber, this.Position);
        }

        public string GetActZipxUrlFragment()
        {
            // Zero takes the three-segment path: Symbol "S", Year 2017, Position 1544 yields
            // "S/2017/1544/oryginal/plik.zipx", while JournalNumber 12 gives
            // "S/2017/12/1544/oryginal/plik.zipx".
            if (this.JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/oryginal/plik.zipx", this.Symbol, this.Year, this.Position);
            }
            else
            {
                return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.zipx", this.Symbol, this.Year, this.JournalNumber, this.Position);
            }
        }

        public string GetActLapxUrlFragment()
        {
            // Same segment rule as the zipx fragment, ending in oryginal/plik.lapx instead.
            if (this.JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/oryginal/plik.lapx", this.Symbol, this.Year, this.Position);
            }
            else
            {
                return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.lapx", this.Symbol, this.Year, this.JournalNumber, this.Position);
            }
        }

        public string GetActPdfUrlFragment()
        {
            // Same rule again but without the oryginal folder, e.g. "S/2017/1544/akt.pdf".
            if (this.JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/akt.pdf", this.Symbol, this.Year, this.Position);
            }
            else
            {
                return string.Format("{0}/{1}/{2}/{3}/akt.pdf", this.Symbol, this.Year, this.JournalNumber, this.Position);
            }
        }
        #endregion
    }
}
