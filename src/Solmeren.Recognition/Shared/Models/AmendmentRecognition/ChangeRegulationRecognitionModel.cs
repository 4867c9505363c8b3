using System;
using CommonShared;
using CommonShared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Recognition.Shared.Models.AmendmentRecognition
{
    /// <summary>
    /// Model rozpoznanej zmiany
    /// </summary>
    public class ChangeRegulationRecognitionModel
    {
        /// <summary>
        /// Status zmienianej jednostki w tekście regulacji, którego dotyczy zmiana
        /// </summary>
        public LegalActUnitStatus ChangedUnitStatus { get; set; }

        /// <summary>
        /// Numer pełny zmienianej jednostki w tekście regulacji, którego dotyczy zmiana
        /// </summary>
        public string ChangedUnitFullMark { get; set; }

        /// <summary>
        /// Numer pełny zmienianej jednostki w tekście samej noweli, ustawy zmianowej
        /// </summary>
        public string ChangingUnitFullMark { get; set; }

        /// <summary>
        /// Treść nowego brzmienia jednostki
        /// </summary>
        public ElementRecognitionModel NewWording { get; set; }

        /// <summary>
        /// Określenia do zmiany
        /// </summary>
        public Dictionary<string, string> ValuesToReplace { get; set; }

        /// <summary>
        /// Czy jest to zmiana zmieniająca załącznik w tkeście JT
        /// </summary>
        public bool IsReplaceAttachment { get; set; }

        /// <summary>
        /// Jednostka dla załącznika, który jest zmieniany daną zmianą
        /// </summary>
        public string ChangingByAttachmentUnitMark { get; set; }

        /// <summary>
        /// Sprawdza czy zmiana jest prawidłowa
        /// </summary>
        public bool IsCorrectChange
        {
            // A change is correct only while no problem message is set; any non-empty message
            // marks it incorrect.
            get
            {
                if (NotCorrectChangeMessage.IsNotNullOrEmpty())
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Zawiera komunikat, jakiego typu jest problem z rozpoznaną zmianą
        /// </summary>
        public string NotCorrectChangeMessage {get;set;}

        /// <summary>
        /// Inicjalizacja
        /// </summary>
        public ChangeRegulationRecognitionModel()
        {
            // Starts empty so replacements can be added at once.
            ValuesToReplace = new Dictionary<string, string>();
        }
    }
}
