namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Content of one amendment; which of HTML or XML is filled depends on the IgnoreChanges flag
    /// of the request.
    /// </summary>
    public class LegalActAmendmentContentBeltetoModel
    {
        // Html istniejący wtedy gdy AmendmentHtmlContent != null && AmendmentHtmlContent != "" oraz IgnoreChanges = false
        public string AmendmentHtmlContent { get; set; }

        /// <summary>
        /// XML istniejący gdy null != AmendmentXmlContent && "" != AmendmentXmlContent oraz IgnoreChanges = true  
        /// </summary>
        public string AmendmentXmlContent { get; set; }

        public int AmendmentId { get; set; }

        public LegalActAmendmentContentBeltetoModel() { }

    }
}
