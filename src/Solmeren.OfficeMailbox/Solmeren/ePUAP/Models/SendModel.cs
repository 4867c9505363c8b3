namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model wysyłanego dokumetu.
    /// </summary>
    public class SendModel
    {
        /// <summary>
        /// Identyfikator podmiotu (NIP, REGON, PESEL, nr KRS)
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Adres skrytki.
        /// </summary>
        public string PostboxAddress { get; set; }

        /// <summary>
        /// Adres do odpowiedzi
        /// </summary>
        public string ResponsePostboxAddress { get; set; }

        /// <summary>
        /// Czy przesyłka powinna zostać wysłana do Entity (False), lub wygenerowana (True).
        /// </summary>
        public bool IsTest { get; set; }

        /// <summary>
        /// Dane dodwatkowe.
        /// </summary>
        public byte[] AdditionalData { get; set; }

        /// <summary>
        /// Dokument.
        /// </summary>
        public DocumentModel Document { get; set; }
    }
}
