/*
 * Carries what MailMessageHelper.Send copies into a MailMessage: the Kind's description and Title
 * form the subject, and the body encoding defaults to UTF-8.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Text;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Treść wiadomości wysyłanej przez MailMessageHelper.
    /// </summary>
    public class MailMessageData
    {
        public MailMessageKind Kind { get; set; }
        public string Title { get; set; }
        public string BodyText { get; set; }
        public bool IsBodyHtml { get; set; }
        public Encoding BodyEncoding { get; set; } = Encoding.UTF8;
        public MailPriority Priority { get; set; } = MailPriority.Normal;
        /// <summary>
        /// Holds file paths only; each file is opened when Send builds the message, so a missing
        /// file makes the send fail there.
        /// </summary>
        public List<string> Attachments { get; } = new List<string>();

        public void AddAttachment(string filePath)
        {
            Attachments.Add(filePath);
        }
    }
}
