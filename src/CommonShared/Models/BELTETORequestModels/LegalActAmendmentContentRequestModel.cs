/*
 * Request for one amendment's content. The constructor sets IgnoreChanges and GetXmlString to
 * true, and they stay true unless the caller clears them.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActAmendmentContentRequestModel
    {
        public bool IgnoreChanges { get; set; }
        public int AmendmentId { get; set; }
        public bool GetXmlString { get; set; }

        public LegalActAmendmentContentRequestModel()
        {
            IgnoreChanges = true;
            GetXmlString = true;
        }
    }
}
