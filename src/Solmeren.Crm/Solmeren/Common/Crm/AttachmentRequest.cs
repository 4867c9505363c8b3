/*
 * Wraps one attachment identifier as a request body with no other fields.
 */
namespace Solmeren.Common.Crm
{
    public partial class AttachmentRequest
    {
        public string attachmentId { get; set; }
    }
}
