/*
 * Gathers everything a request PDF shows: attachments, receiver and sender addresses, signing
 * employee, request number, date and texts, letter type, and flags for the duplicate and not-sent
 * labels. Generators read it and can pass it to AdditionalReceiverType to find receiver kinds from
 * its attachments.
 */
using Solmeren.OfficeMailbox.Common;
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
	public class DocumentModel
	{
		public List<AttachmentModel> Attachments { get; set; }

		public List<AddressModel> ReceiverAddress { get; set; }

		public AddressModel SenderAddress { get; set; }

		public EmployeeModel Employee { get; set; }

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

		public bool ShowIsNotSendedLabel { get; set; }

		public bool IsDuplicate { get; set; }

		public int RequestVersion { get; set; }

		/// <summary>
		/// Nothing here keeps this value in step with Attachments. It has to be set, for example
		/// from GetAdditionalReceiverType(model).
		/// </summary>
		public AdditionalReceiverType.Type AdditionalReceiverType { get; set; }

		public bool DrawTechnicalProposal { get; set; }

		/// <summary>
		/// Creates empty lists and empty sender and employee objects, so a new model never has
		/// these members null.
		/// </summary>
		public DocumentModel()
		{
			Attachments = new List<AttachmentModel>();
			ReceiverAddress = new List<AddressModel>();
			SenderAddress = new AddressModel();
			Employee = new EmployeeModel();
		}
	}
}
