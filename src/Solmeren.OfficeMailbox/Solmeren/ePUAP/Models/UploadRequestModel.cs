namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model wysyłanego pliku na ePUAP.
    /// </summary>
    public class UploadRequestModel
    {
        /// <summary>
        /// Zawartość pliku.
        /// </summary>
        public byte[] File { get; set; }

        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// MIME (typ pliku).
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// Temat/opis dokumentu
        /// </summary>
        public string Subject { get; set; }
    }
}
