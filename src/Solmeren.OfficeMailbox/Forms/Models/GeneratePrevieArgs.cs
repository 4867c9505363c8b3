namespace Solmeren.OfficeMailbox.Forms.Models
{
    /// <summary>
    /// Parametry generowania podglądu wniosku.
    /// </summary>
    public class GeneratePrevieArgs
    {
        /// <summary>
        /// Określa czy, wyświetlić podpis w wygenerowanej paczce.
        /// </summary>
        public bool Showsignature { get; set; }

        /// <summary>
        /// Określa czy, wyświetlić status niewysłanego wniosku.
        /// </summary>
        public bool ShowNotSendedStatus { get; set; }
    }
}
