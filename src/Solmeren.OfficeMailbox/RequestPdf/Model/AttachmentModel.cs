/*
 * Describes one attached file, with its number, titles, date and receiver text. It can hold nested
 * attachments.
 */
using CommonShared.Extensions;
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
	public class AttachmentModel
	{
		public string FileHash { get; set; }

		public string Name { get; set; }

		public string AttachmentNumber { get; set; }

		public string Title { get; set; }

		public string AdditionalReceiver { get; set; }

		public string GroupId { get; set; }

		public string Description { get; set; }

		public string AttachmentTitle { get; set; }

		public DateTime AttachmentDate { get; set; }

		public List<AttachmentModel> Attachments { get; set; }

		public AttachmentModel()
		{
			// The nested list starts empty, not null.
			Attachments = new List<AttachmentModel>();
		}

		/// <summary>
		/// Parses AdditionalReceiver by enum name, so it only matches exact member names.
		/// AdditionalReceiverType.GetAdditionalReceiverType instead searches for descriptions
		/// inside free text.
		/// </summary>
		public AdditionalReceiverType.Type GetAdditionalReceiverType()
		{
			return AdditionalReceiver.GetEnumByName<AdditionalReceiverType.Type>();
		}
	}
}
