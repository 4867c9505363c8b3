/*
 * Pairs an amendment id with its XML held as a string.
 */
namespace CommonShared.Models.BELTETO
{
    public class LegalActAmendmentInfoBaseBeltetoModel
    {
        public string XmlToString { get; set; }
        public int AmendmentId { get; set; }
    }
}
