using System;

namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model wysyłanego dokumetu.
    /// </summary>
    public class DelivererModel : SendModel
    {
        /// <summary>
        /// Data przyjęcia przez urząd
        /// </summary>
        public DateTime ReceiveDate { get; set; }

        /// <summary>
        /// GID 
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// Numer nadany przez urząd.
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Dokument UPP
        /// </summary>
        public DocumentModel UPD { get; set; }
    }


}
