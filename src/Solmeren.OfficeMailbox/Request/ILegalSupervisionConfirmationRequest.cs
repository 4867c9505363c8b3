/*
 * Adds to a base request the id of the answered case and of the response attachment.
 */
namespace Solmeren.OfficeMailbox.Request
{
    public interface ILegalSupervisionConfirmationRequest : IBaseRequest
    {
        int AnswerCaseId { get; set; }
        
        string ResponseAttachmentId { get; set; }
    }
}
