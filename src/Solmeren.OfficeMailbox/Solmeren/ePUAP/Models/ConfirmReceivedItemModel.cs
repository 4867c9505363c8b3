namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model potwierdzenia odebrania dokumentu w skrytce.
    /// </summary>
    public class ConfirmReceivedItemModel
    {
        /// <summary>
        /// Identyfikato podmiotu (NIP, REGON itp.)
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Nazwa skrytki
        /// </summary>
        public string PostboxName { get; set; }

        /// <summary>
        /// Adres skrytki.
        /// </summary>
        public string PostboxAddress { get; set; }

        /// <summary>
        /// Hash SHA1.
        /// </summary>
        public string Sha1Hash { get; set; }
    }
}
