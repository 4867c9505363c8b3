/*
 * Defines two notification shapes. NotificationRegistered is a stored notification with status,
 * dates, content and a tag-stripped text view. Notification is a new one with attachments and a
 * Validate method for required fields and email format. notificationProject is a string in one and
 * an int in the other.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Solmeren.Common.Crm
{
    public class NotificationRegistered
    {
        public string notificationNumber { get; set; }
        public DateTime? notificationDate { get; set; }
        public string notificationStatus { get; set; }
        public string notificationPrior { get; set; }
        public DateTime? notificationCloseDate { get; set; }
        public string notificationCloseUser { get; set; }
        public string notificationContactEmail { get; set; }
        public string notificationContactPhone { get; set; }
        public string notificationType { get; set; }
        public string notificationTitle { get; set; }
        public string notificationContent { get; set; }
        public string notificationContentText
        {
            get
            {
                if (!string.IsNullOrEmpty(notificationContent))
                {
                    // The lazy pattern removes each <...> span separately, so "<p>Hi</p>" becomes
                    // "Hi"; because . does not match newlines here, a tag split across lines
                    // stays.
                    return Regex.Replace(notificationContent, "<.*?>", string.Empty);
                }
                else return string.Empty;
            }
        }
        public string notificationContactPerson { get; set; }
        public string notificationProject { get; set; }
    }

    public partial class Notification
    {
        public string notificationType { get; set; }
        public string notificationTitle { get; set; }
        public string notificationContent { get; set; }
        public string notificationContactPerson { get; set; }
        public string notificationEmail { get; set; }
        public string notificationPhone { get; set; }
        public int notificationProject { get; set; }
        public List<Attachment> notificationAttachments { get; set; }
        public string notificationClientTaxNumber { get; set; }
        public Notification()
        {
            // Starts with an empty attachment list so callers can add items directly.
            notificationAttachments = new List<Attachment>();
        }
        /// <summary>
        /// Checks, in order, title, type, email presence, email format, content and contact person.
        /// It returns false with the message of the first failure; phone, project, tax number and
        /// attachments are not checked.
        /// </summary>
        public bool Validate(out string error)
        {
            error = string.Empty;
            if (string.IsNullOrWhiteSpace(notificationTitle))
            {
                error = "Nie podano tematu wiadomości!";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(notificationType))
            {
                error = "Nie podano typu wiadomości!";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(notificationEmail))
            {
                error = "Nie podano tytułu adresu e-mail!";
                return false;
            }
            else if (!emailIsValid(notificationEmail))
            {
                error = "Niepoprawny adres e-mail!";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(notificationContent))
            {
                error = "Nie wpisano treści wiadomości!";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(notificationContactPerson))
            {
                error = "Nie podano osoby do kontaktu!";
                return false;
            }
            return true;
        }

        private bool emailIsValid(string email)
        {
            string expression;
            expression = "^([\\w\\-\\.]+)@((\\[([0-9]{1,3}\\.){3}[0-9]{1,3}\\])|(([\\w\\-]+\\.)+)([a-zA-Z]{2,}))$";
            Regex reg = new Regex(expression, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant);
            return reg.IsMatch(email);
        }
    }
}
