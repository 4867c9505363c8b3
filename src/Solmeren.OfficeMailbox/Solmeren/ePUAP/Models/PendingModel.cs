namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model dokumentu oczekującego w skrytce.
    /// </summary>
    public class PendingModel
    {

        /// <summary>
        /// Adres skrytki.
        /// </summary>
        public string PostboxAddress { get; set; }

        /// <summary>
        /// Identyfikator podmiotu (NIP, REGON itp.)
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Nazwa skrytki
        /// </summary>
        public string PostboxName { get; set; }
    }
}
