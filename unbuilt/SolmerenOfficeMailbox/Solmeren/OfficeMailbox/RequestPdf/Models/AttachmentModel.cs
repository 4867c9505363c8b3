/*
 * Describes one attached file with its hash, numbering, titles and date; attachments can nest
 * through the Attachments list, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.RequestPdf.Models
{
    public class AttachmentModel
    {
        public AttachmentModel()
        {
            Attachments = new List<AttachmentModel>();
        }

        public string FileHash { get; set; }
        public string Name { get; set; }
        public string AttachmentNumber { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Read by AdditionalReceiverType, where null or empty counts as RDU.
        /// </summary>
        public string AdditionalReceiver { get; set; }
        public string GroupId { get; set; }
        public string Description { get; set; }
        public string AttachmentTitle { get; set; }
        public DateTime AttachmentDate { get; set; }

        public List<AttachmentModel> Attachments { get; set; }
    }
}
