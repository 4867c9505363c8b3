using CommonShared.Enumerations;
using System;

namespace CommonShared.Models.Recognition.Regulation
{
    /// <summary>
    /// Parts recognised from an act title. Defaults (none, None, 0, null) mark parts that were not
    /// found.
    /// </summary>
    public class LegalActTitleRecognitionModel
    {
        /// <summary>
        /// Rodzaj aktu prawnego: zarządzenie, rozporządzenie, uchwała itd.
        /// </summary>
        public LegalActType LegalActType { get; set; } = LegalActType.none;

        /// <summary>
        /// Przedmiot regulacji
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Numer aktu
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Data aktu
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Nazwa organu stanowiącego
        /// </summary>
        public string LegislativeBodyName { get; set; }

        /// <summary>
        /// Rodzaj dziennika urzędowego
        /// </summary>
        public JournalType JournalType { get; set; } = JournalType.None;

        /// <summary>
        /// Rocznik w dzienniku urzędowym
        /// </summary>
        public int JournalYear { get; set; } = 0;

        /// <summary>
        /// Pozycja w dzienniku urzędowym
        /// </summary>
        public int JournalPosition { get; set; } = 0;

        /// <summary>
        /// Numer w dzienniku urzędowym - np. "DZ. URZ WOJ. ŁÓDZKIEGO 2012.43.1937".
        /// Liczba po drugiej kropce. 
        /// </summary>
        public int? JournalNumber { get; set; } = null;

        /// <summary>
        /// Indeks w tekście początku tytułu aktu prawnego
        /// </summary>
        public int LegalActTitleStartIndex { get; set; } = 0;
    }
}
