/*
 * Base amendment record that holds an amendment id and the amendment's XML serialized to a string.
 */
namespace CommonShared.Models.BELTETO
{
    public class LegalActAmendmentInfoBaseBeltetoModel
    {
        public string XmlToString { get; set; }
        public int AmendmentId { get; set; }

        public LegalActAmendmentInfoBaseBeltetoModel() { }
    }
}
