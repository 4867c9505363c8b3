namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Content of one amendment, in HTML and in XML form.
    /// </summary>
    public class LegalActAmendmentContentBeltetoModel
    {
        /// <summary>
        /// Sformatowana treść zmiany
        /// </summary>
        public string AmendmentHtmlContent { get; set; }

        /// <summary>
        /// Treść zmiany w formacie Xml
        /// </summary>
        public string AmendmentXmlContent { get; set; }

        public int AmendmentId { get; set; }
    }
}
