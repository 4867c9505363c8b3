/*
 * Describes one legal act as plain properties. Each shown member except ActType carries a Polish
 * DisplayName label, which components reading System.ComponentModel attributes use as its caption.
 */
using System;
using System.ComponentModel;
using CommonShared.Enumerations;

namespace Legislator.Magic.WordAddin.Models
{
    public class LegalActSimpleModel
    {
        [DisplayName("Numer publikacyjny")]
        public string PublishNumber { get; set; }

        /// <summary>
        /// ActType is hidden from property browsers and editor completion, so of the two act-type
        /// members only LegalActTypeDescription has a display label.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LegalActType ActType { get; set; }

        [DisplayName("Forma prawna dokumentu")]
        public string LegalActTypeDescription { get; set; }

        [DisplayName("Numer")]
        public string Number { get; set; }

        [DisplayName("Organ wydający")]
        public string LegislativeBody { get; set; }

        [DisplayName("Data")]
        public DateTime Date { get; set; }

        [DisplayName("Przedmiot regulacji")]
        public string Title { get; set; }

        [DisplayName("Tytuł odredakcyjny")]
        public string EditorialTitle { get; set; }

        /// <summary>
        /// ValidFrom is nullable, unlike Date, so either validity bound can be left unset.
        /// </summary>
        [DisplayName("Obowiązuje od")]
        public DateTime? ValidFrom { get; set; }

        [DisplayName("Obowiązuje do")]
        public DateTime? ValidTo { get; set; }

        [DisplayName("Tekst jednolity")]
        public bool IsConsolidationText { get; set; }

        [DisplayName("Akt zmieniający")]
        public bool IsChange { get; set; }
    }
}
