/*
 * Gathers what one request document shows: sender, receivers, attachments, signing employee,
 * request identifiers and text, letter type and display flags. The constructor creates the
 * collections, the sender address and the employee, so a new instance has no null lists, while
 * strings stay null until set.
 */
using Solmeren.Common.Enumerations.OfficeMailbox;
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.RequestPdf.Models
{
    public class DocumentModel
    {
        public bool ShowIsNotSendedLabel { get; set; }
        /// <summary>
        /// Separate from the Departments lists of SenderAddress and of each ReceiverAddress.
        /// </summary>
        public List<DepartmentModel> Departments { get; set; }
        public bool IsDuplicate { get; set; }
        public bool IsArchived { get; set; }
        public DocumentModel()
        {
            Attachments = new List<AttachmentModel>();
            ReceiverAddress = new List<AddressModel>();
            SenderAddress = new AddressModel();
            Departments = new List<DepartmentModel>();
            EmployeeModel = new EmployeeModel();
        }
        public List<AttachmentModel> Attachments { get; set; }
        public List<AddressModel> ReceiverAddress { get; set; }
        public AddressModel SenderAddress { get; set; }
        public EmployeeModel EmployeeModel { get; set; }
        public string RequestCity { get; set; }
        public DateTime RequestCreateDate { get; set; }
        public string RequestNumber { get; set; }
        public string RequestXmlIssueID { get; set; }
        public string RequestText { get; set; }
        public string DocumentTitle { get; set; }
        public string Symbol { get; set; }
        public string RequestCategory { get; set; }
        public string ResponseToIssue { get; set; }
        public SupervisionLetterType LetterType { get; set; }
        public string Statement { get; set; }
        public int RequestVersion { get; set; }
        /// <summary>
        /// Combination of additional receivers; AdditionalReceiverType.GetAdditionalReceiverType
        /// can compute it from Attachments, but this class never sets it itself.
        /// </summary>
        public AdditionalReceiverType.Type AdditionalReceiverType { get; set; }
        public bool DrawTechnicalProposal { get; set; }
    }
}
