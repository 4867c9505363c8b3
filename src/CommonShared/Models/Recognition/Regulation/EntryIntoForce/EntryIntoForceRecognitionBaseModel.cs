using CommonShared.Enumerations.Recognition;
using System;

namespace CommonShared.Models.Recognition.Regulation.EntryIntoForce
{
    /// <summary>
    /// Entry-into-force data shared by a whole act and by its single provisions.
    /// </summary>
    public class EntryIntoForceRecognitionBaseModel
    {
        /// <summary>
        /// Mówi jak należy wyliczyć datę wejścia aktu w życie.
        /// </summary>
        public EntryIntoForceType EntryIntoForceType { get; set; }

        /// <summary>
        /// Podana precyzyjna data wejścia aktu lub regulacji w życie.
        /// </summary>
        public DateTime? EntryIntoForceExactDate { get; set; }

        /// <summary>
        /// Dodatkowy tekst z datą wejścia aktu lub regulacji w życie.
        /// </summary>
        public string EntryIntoForceAdditionalText { get; set; }

        /// <summary>
        /// Reguła na podstawie, której należy wyliczyć, kiedy nastąpi wejście aktu w życie.
        /// To pełny tekst np. "po upływie miesiąca od dnia, w którym nastąpi ogłoszenie"
        /// </summary>
        public string EntryIntoForceRule { get; set; }

        /// <summary>
        /// Data wejścia aktu lub regulacji w życie.
        /// </summary>
        public DateTime? BindingForceDate { get; set; }
    }
}
