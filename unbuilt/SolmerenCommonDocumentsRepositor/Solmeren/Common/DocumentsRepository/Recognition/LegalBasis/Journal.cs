/*
 * Holds one journal citation read from legal-basis text. IsFullyFilled needs FullText, Year,
 * Position and Type. IsEmpty looks only at Year, Position and Type, so a journal that has just a
 * Number or text still counts as empty.
 */
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    public class Journal : IJournal
    {
        #region "Publiczne właściwości"

        public int? Year { get; set; }

        public int? Position { get; set; }

        public int? Number { get; set; }

        public JournalType? Type { get; set; }

        public string FullText { get; set; }

        public bool IsFullyFilled { get { return !string.IsNullOrEmpty(FullText) && Year.HasValue && Position.HasValue && Type.HasValue; } }

        public bool IsEmpty { get { return !Year.HasValue && !Position.HasValue && !Type.HasValue; } }

        #endregion "Publiczne właściwości"

        #region ctor

        public Journal() { }

        /// <summary>
        /// This constructor fills every part at once. JournalParser instead uses the parameterless
        /// constructor and sets the properties one by one.
        /// </summary>
        public Journal(int year, int? nr, int position, JournalType journalType, string journalInfoString)
        {
            Year = year;
            Number = nr;
            Position = position;
            Type = journalType;
            FullText = journalInfoString;
        }

        #endregion ctor
    }
}
