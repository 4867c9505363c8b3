/*
 * Holds fileContent as one plain string; no decoding happens in this class.
 */
namespace Solmeren.Common.Crm
{
    public partial class AttachmentResponse
    {
        public string fileContent { get; set; }
    }
}
