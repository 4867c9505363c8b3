/*
 * Holds journal publication data and builds relative URL fragments for an act's details page and
 * its zipx, lapx and PDF files. For the three file paths, a JournalNumber of 0 drops the number
 * segment.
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

        public string GetActDetailsUrlFragment()
        {
            // The book parameter is always included, so year 2010, number 0 and position 7 give
            // "ActDetails.aspx?year=2010&book=0&poz=7".
            return string.Format("ActDetails.aspx?year={0}&book={1}&poz={2}", Year, JournalNumber, Position);
        }

        public string GetActZipxUrlFragment()
        {
            // Symbol is inserted as it stands. Symbol "X", year 2010 and position 7 give
            // "X/2010/7/oryginal/plik.zipx", and number 3 gives "X/2010/3/7/oryginal/plik.zipx".
            if (JournalNumber == 0)
                return string.Format("{0}/{1}/{2}/oryginal/plik.zipx", Symbol, Year, Position);
            else
                return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.zipx", Symbol, Year, JournalNumber, Position);
        }

        public string GetActLapxUrlFragment()
        {
            // This uses the same layout as the zipx path and ends in "plik.lapx".
            if (JournalNumber == 0)
                return string.Format("{0}/{1}/{2}/oryginal/plik.lapx", Symbol, Year, Position);
            else
                return string.Format("{0}/{1}/{2}/{3}/oryginal/plik.lapx", Symbol, Year, JournalNumber, Position);
        }

        public string GetActPdfUrlFragment()
        {
            // This uses the same number rule but has no "oryginal" segment, so the example gives
            // "X/2010/7/akt.pdf".
            if (JournalNumber == 0)
                return string.Format("{0}/{1}/{2}/akt.pdf", Symbol, Year, Position);
            else
                return string.Format("{0}/{1}/{2}/{3}/akt.pdf", Symbol, Year, JournalNumber, Position);
        }
    }
}
