using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Models
{
    public class IssuesWithAttachmentsModel
    {
        /// <summary>
        /// The page id.
        /// </summary>
        public int PageID { get; private set; }

        /// <summary>
        /// The issue.
        /// </summary>
        public Issue Issue { get; private set;  }

        /// <summary>
        /// The attachments
        /// </summary>
        public List<RequestAttachment> Attachments { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IssuesWithAttachmentsModel"/> class.
        /// </summary>
        /// <param name="pageId">The page id.</param>
        /// <param name="issue">The issue.</param>
        /// <param name="attachments">The attachments.</param>
        public IssuesWithAttachmentsModel(int pageId, Issue issue, List<RequestAttachment> attachments)
        {
            PageID = pageId;
            Issue = issue;
            Attachments = attachments;
        }

        /// <summary>
        /// Sets the attachments.
        /// </summary>
        /// <param name="attachments">The attachments.</param>
        public void SetAttachments(List<RequestAttachment> attachments)
        {
            Attachments = attachments;
        }
    }
}
