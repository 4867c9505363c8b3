/*
 * Models a message tied to a notification number, carrying subject, content, user email and
 * attachments, and exposes them through the read-only ICorespondence view.
 */
using System.Collections.Generic;

namespace Solmeren.Common.Crm
{
    public partial class Corespondence : ICorespondence
    {
        public string notificationNumber { get; set; }
        public string corespondenceSubject { get; set; }
        public string corespondenceContent { get; set; }
        public string corespondenceUserEmail { get; set; }
        public List<Attachment> corespondenceAttachment { get; set; }
        public Corespondence()
        {
            // Starts with an empty list so callers can add attachments without a null check,
            // though the setter can still replace it.
            corespondenceAttachment = new List<Attachment>();
        }
        /// <summary>
        /// Returns false with the message of the first blank field, checked as subject, then
        /// content, then notification number; the email and attachments are never checked.
        /// </summary>
        public bool Validate(out string error)
        {
            error = string.Empty;
            if (string.IsNullOrWhiteSpace(corespondenceSubject))
            {
                error = "Nie podano tytułu wiadomości!";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(corespondenceContent))
            {
                error = "Nie podano treści wiadomości!";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(notificationNumber))
            {
                error = "Nie podano numeru zgłoszenia!";
                return false;
            }
            return true;
        }

    }
}
