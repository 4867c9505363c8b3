using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using CommonShared.Extensions;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Wysyła wiadomość na skrzynkę podaną w ustawieniach aplikacji (appSettings: mailHost, mailPort,
    /// mail, mailPassword, ssl, displayName); nadawcą i odbiorcą jest ta sama skrzynka.
    /// </summary>
    public static class MailMessageHelper
    {
        /// <summary>
        /// False, gdy w ustawieniach nie ma serwera albo skrzynki; błąd wysyłki zgłasza wyjątek.
        /// </summary>
        public static bool Send(MailMessageData data)
        {
            var settings = ConfigurationManager.AppSettings;
            var host = settings["mailHost"];
            var mailbox = settings["mail"];
            if (host.IsNullOrEmpty() || mailbox.IsNullOrEmpty())
                return false;

            var from = new MailAddress(mailbox, settings["displayName"] ?? mailbox);
            using (var message = new MailMessage(from, new MailAddress(mailbox)))
            using (var client = new SmtpClient(host, settings["mailPort"].IsNullOrEmpty() ? 25 : int.Parse(settings["mailPort"])))
            {
                message.Subject = string.Format("[{0}] {1}", data.Kind.GetDescription(), data.Title);
                message.Body = data.BodyText;
                message.IsBodyHtml = data.IsBodyHtml;
                message.BodyEncoding = data.BodyEncoding;
                message.Priority = data.Priority;
                foreach (var file in data.Attachments)
                    message.Attachments.Add(new Attachment(file));
                client.EnableSsl = settings["ssl"].ToBool();
                if (settings["mailPassword"].IsNotNullOrEmpty())
                    client.Credentials = new NetworkCredential(mailbox, settings["mailPassword"]);
                client.Send(message);
            }
            return true;
        }
    }
}
