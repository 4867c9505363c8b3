/*
 * Holds one recognized act title: its type, subject, number, date, issuing body, journal details
 * and start index.
 */
using CommonShared.Enumerations;
using System;

namespace CommonShared.Models.Recognition.Regulation
{
    public class LegalActTitleRecognitionModel
    {
        public LegalActType LegalActType { get; set; }
        public string Subject { get; set; }
        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public string LegislativeBodyName { get; set; }
        public JournalType JournalType { get; set; }
        public int JournalYear { get; set; }
        public int JournalPosition { get; set; }
        public int? JournalNumber { get; set; }
        public int LegalActTitleStartIndex { get; set; }

        /// <summary>
        /// Both enums start at explicit empty values, and the journal number stays null when no
        /// number is found.
        /// </summary>
        public LegalActTitleRecognitionModel()
        {
            JournalType = JournalType.None;
            LegalActType = LegalActType.none;
        }
    }
}
