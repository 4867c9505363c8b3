/*
 * Describes one file sent with an issue: its local path and name, format and MIME details, the
 * identifier ePUAP returns after upload, and metadata from which AttachmentDescription builds a
 * subject string. PostboxService.SendRequest fills FileName, FilePath and AttachmentMetrics before
 * the upload. After a successful upload it sets EpuapFileIdFull, MimeType and FileExtension.
 */
namespace Solmeren.ePUAP.Models.Service
{
    /// <summary>
    /// Model załącznika.
    /// </summary>
    public class AttachmentModel
    {

        private string _epuapFileURL;

        /// <summary>
        /// Format załącznika.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Nazwa załącznika.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Ścieżka do pliku.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Metadane załącznika.
        /// </summary>
        public AttachmentMetrics AttachmentMetrics { get; set; }

        public string EpuapFileId { get; set; }
        /// <summary>
        /// Backed by the explicit field _epuapFileURL; get and set pass the value through
        /// unchanged.
        /// </summary>
        public string EpuapFileIdFull { 
            get
            {
                return _epuapFileURL;
            }
            set
            {
                _epuapFileURL = value;
            } 
        }
        /// <summary>
        /// Typ mime załącznika.
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// Rozszerzenie załącznika.
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// Builds key|value; pairs in a fixed order: Numer, Organ, OrganDopelniacz, Data, Tytul.
        /// The result is all or nothing: if AttachmentMetrics is null, or any string field is null
        /// or empty, an empty string is returned rather than a partial one. Example: Number "12",
        /// bodies "Rada" and "Rady", Title "Uchwala" give
        /// "Numer|12;Organ|Rada;OrganDopelniacz|Rady;Data|&lt;date&gt;;Tytul|Uchwala;".
        /// </summary>
        public string AttachmentDescription {
            get {
                string attachmentDescripton = string.Empty;
                System.Text.StringBuilder downloadRegisterItemFileSymbol =
                    new System.Text.StringBuilder();
                // The null-conditional here also covers a missing AttachmentMetrics, which returns
                // the empty description at once.
                if (!string.IsNullOrEmpty(this.AttachmentMetrics?.Number))
                {
                    downloadRegisterItemFileSymbol.AppendFormat("Numer|{0};",
                        this.AttachmentMetrics.Number);
                }
                else
                {
                    return attachmentDescripton;
                }
                
                if (!string.IsNullOrEmpty(this.AttachmentMetrics?.NominativeBodyName))
                {
                    downloadRegisterItemFileSymbol.AppendFormat("Organ|{0};",
                        this.AttachmentMetrics.NominativeBodyName);
                }
                else
                {
                    return attachmentDescripton;
                }

                if (!string.IsNullOrEmpty(this.AttachmentMetrics?.GenitiveBodyName))
                {
                    downloadRegisterItemFileSymbol.AppendFormat("OrganDopelniacz|{0};",
                        this.AttachmentMetrics.GenitiveBodyName);
                }
                else
                {
                    return attachmentDescripton;
                }

                // This check is reached only with a non-null AttachmentMetrics. Date is a
                // DateTime, whose ToString is never empty, so this branch appends the date in the
                // current culture's format.
                if (!string.IsNullOrEmpty(this.AttachmentMetrics?.Date.ToString()))
                {
                    downloadRegisterItemFileSymbol.AppendFormat("Data|{0};",
                        this.AttachmentMetrics.Date.ToString());
                }
                else
                {
                    return attachmentDescripton;
                }

                if (!string.IsNullOrEmpty(this.AttachmentMetrics?.Title))
                {
                    downloadRegisterItemFileSymbol.AppendFormat("Tytul|{0};",
                        this.AttachmentMetrics.Title);
                }
                else
                {
                    return attachmentDescripton;
                }

                // Reached only when all five parts were appended, so the text always ends with a
                // semicolon.
                attachmentDescripton = downloadRegisterItemFileSymbol.ToString();

                return attachmentDescripton;
            }
        }
    }
}
