namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Base response holding a code, a message and an optional downloaded document.
    /// </summary>
    public class ResponseModel
    {
        /// <summary>
        /// Kod operacji.
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Wiadomość odpowiedzi.
        /// </summary>
        public string ResponseMessage { get; set; }

        /// <summary>
        /// Pobrany załącznik.
        /// </summary>
        public DocumentModel Attachment { get; set; }
    }
}
