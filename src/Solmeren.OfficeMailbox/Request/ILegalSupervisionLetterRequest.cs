/*
 * Adds to a base request a read-only supervision letter type and settable ids for the response
 * issue, response attachment and answered case.
 */
using Solmeren.Common.Enumerations.OfficeMailbox;

namespace Solmeren.OfficeMailbox.Request
{
    public interface ILegalSupervisionLetterRequest : IBaseRequest
    {
        SupervisionLetterType LetterType { get; }

        int ResponseIssueId { get; set; }
        
        string ResponseAttachmentId { get; set; }

        int AnswerCaseId { get; set; }
    }
}
