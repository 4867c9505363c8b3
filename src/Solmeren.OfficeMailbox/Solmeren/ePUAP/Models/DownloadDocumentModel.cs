namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model pobierania pliku z ePUAP.
    /// </summary>
    public class DownloadDocumentModel
    {
        /// <summary>
        /// Identyfikator dokumentu na ePUAP.
        /// </summary>
        public int DocumentId { get; set; }

        /// <summary>
        /// Identyfikator podmiotu (NIP, REGON, itp.)
        /// </summary>
        public string EntityId { get; set; }
    }
}
