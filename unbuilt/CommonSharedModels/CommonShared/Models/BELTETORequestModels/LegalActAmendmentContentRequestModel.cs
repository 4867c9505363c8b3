/*
 * Request for the content of one amendment, selected by its id.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActAmendmentContentRequestModel
    {
        public bool IgnoreChanges { get; set; }
        public int AmendmentId { get; set; }
        public bool GetXmlString { get; set; }
        /// <summary>
        /// Both flags default to true, so a caller must set them to false explicitly.
        /// </summary>
        public LegalActAmendmentContentRequestModel()
        {
            IgnoreChanges = true;
            GetXmlString = true;
        }
    }
}
