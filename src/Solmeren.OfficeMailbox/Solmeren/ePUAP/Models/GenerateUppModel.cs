namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model wysyłanego dokumentu.
    /// </summary>
    public class GenerateUppModel
    {
        /// <summary>
        /// Encja
        /// </summary>
        public string Entity { get; set; }

        /// <summary>
        /// Dokument.
        /// </summary>
        public DocumentModel Document { get; set; }

        /// <summary>
        /// Informacje o nadawcy.
        /// </summary>
        public SenderModel Sender { get; set; }
    }
}
