/*
 * Row model for one sent issue with its list of attachments; RequestType and TargetInstitution
 * travel with the row but are hidden from property grids and designers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Solmeren.OfficeMailbox.Common;

namespace Legislator.Configuration.Models
{
    public class IssueData
    {
        [DisplayName("Id")]
        public int Id { get; set; }

        [DisplayName("Znak sprawy")]
        public string IssueNumber { get; set; }

        [DisplayName("Rodzaj wniosku")]
        public string IssueTitle { get; set; }

        [DisplayName("Data wysłania")]
        public DateTime? IssueDate { get; set; }

        [DisplayName("Załączniki")]
        public List<IssueAttachmentData> Attachments { get; private set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RequestTypes RequestType { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int TargetInstitution { get; set; }

        /// <summary>
        /// Attachments has a private setter, so the list is created here once and callers add to it
        /// rather than replace it.
        /// </summary>
        public IssueData()
        {
            Attachments = new List<IssueAttachmentData>();
        }
    }
}
