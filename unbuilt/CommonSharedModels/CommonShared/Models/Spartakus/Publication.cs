/*
 * Journal publication of an act given by symbol, year, journal number and position. The methods
 * build relative URL fragments from it for the act details page, the zipx and lapx packages and
 * the PDF.
 */
using System;

namespace CommonShared.Models.Spartakus
{
    public class Publication
    {
        public int Year { get; set; }
        public int Position { get; set; }
        public int JournalNumber { get; set; }
        public string Symbol { get; set; }
        public DateTime? Date { get; set; }

        /// <summary>
        /// Always includes JournalNumber as the book parameter, even when it is 0.
        /// </summary>
        public string GetActDetailsUrlFragment()
        {
            return string.Format("ActDetails.aspx?year={0}&book={1}&poz={2}", Year, JournalNumber, Position);
        }

        /// <summary>
        /// A JournalNumber of 0 drops the number segment: symbol DU, year 2020, position 15 gives
        /// DU/2020/15/oryginal/plik.zipx, and number 3 gives DU/2020/3/15/oryginal/plik.zipx.
        /// </summary>
        public string GetActZipxUrlFragment()
        {
            if (JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/oryginal/plik.zipx", Symbol, Year, Position);
            }
            return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.zipx", Symbol, Year, JournalNumber, Position);
        }

        public string GetActLapxUrlFragment()
        {
            if (JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/oryginal/plik.lapx", Symbol, Year, Position);
            }
            return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.lapx", Symbol, Year, JournalNumber, Position);
        }

        /// <summary>
        /// Follows the same zero-number rule, so DU, 2020, 0, 15 gives DU/2020/15/akt.pdf.
        /// </summary>
        public string GetActPdfUrlFragment()
        {
            if (JournalNumber == 0)
            {
                return string.Format("{0}/{1}/{2}/akt.pdf", Symbol, Year, Position);
            }
            return string.Format("{0}/{1}/{2}/{3}/akt.pdf", Symbol, Year, JournalNumber, Position);
        }
    }
}
