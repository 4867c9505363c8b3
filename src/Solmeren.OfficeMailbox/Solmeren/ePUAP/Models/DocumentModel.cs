namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Model dokumentu.
    /// </summary>
    public class DocumentModel
    {
        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Rozszerzenie pliku.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Zawartość pliku.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
