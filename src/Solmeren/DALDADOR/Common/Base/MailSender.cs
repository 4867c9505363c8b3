/*
 * Builds HTML notification emails and sends them over SMTP with the Aspose mail client. Each
 * public send method follows the same path. CreateSmptClient reads the host, login, port, password
 * and SSL flag from appSettings. A private Get...Body method assembles the HTML, passing user
 * values through HtmlEncode. A CreateMailMessage overload then sets the sender, subject and
 * recipients. No state is kept between calls: every send builds a fresh client and message, so
 * changed settings apply to the next send.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using Aspose.Network.Mail;

namespace DALDADOR.Common.Base
{
    public class MailSender
    {
        /// <summary>
        /// These are key names looked up in ConfigurationManager.AppSettings, not the values
        /// themselves. USER_NAME is read both as the SMTP login and as the From address.
        /// </summary>
        public const string HOST = "mailHost";
        public const string USER_NAME = "mail";
        public const string PORT = "mailPort";
        public const string PASSWORD = "mailPassword";
        public const string SSL = "ssl";
        public const string DISPLAY_NAME = "displayName";

        /// <summary>
        /// Fixed subject lines for the built-in messages.
        /// SendConsultationsResponseToCommentMailAsync and SendNewActMailAsync take the subject
        /// from their title argument instead.
        /// </summary>
        public const string SUBJECT_ACTIVATION = "Baza Aktów Własnych - Mail aktywacyjny";
        public const string SUBJECT_RESET_PASSWORD = "Baza Aktów Własnych - Przywrócenie hasła";
        public const string SUBJECT_NEW_PASSWORD = "Baza Aktów Własnych - Nowe hasło";
        public const string SUBJECT_NEW_ACT = "Baza Aktów Własnych - Pojawił sie nowy akt";

        /// <summary>
        /// Uses the blocking Send call, unlike the Async-suffixed methods, which call SendAsync.
        /// </summary>
        public void SendActivationMail(string to, string link, string institutionName,string institutionLink, string displayName,string fax,string phone,string email)
        {
            SmtpClient smptClient = CreateSmptClient();
            string body = GetActivationBody(link, displayName,institutionName,institutionLink,fax,phone,email);
            MailMessage message = CreateMailMessage(to, body, SUBJECT_ACTIVATION);
            smptClient.Send(message);
        }

        public void SendResetPasswordMail(string to, string link)
        {
            SmtpClient smptClient = CreateSmptClient();
            string body = GetResetPasswordBody(link);
            MailMessage message = CreateMailMessage(to, body, SUBJECT_RESET_PASSWORD);
            smptClient.Send(message);
        }

        /// <summary>
        /// institutionId is used only to build the login link placed in the body.
        /// </summary>
        public void SendNewPassword(string to, string password,int institutionId)
        {
            SmtpClient smptClient = CreateSmptClient();
            string body = GetNewPasswordBody(password, institutionId);
            MailMessage message = CreateMailMessage(to, body, SUBJECT_NEW_PASSWORD);
            smptClient.Send(message);
        }

        /// <summary>
        /// An empty list returns before any client is created. Otherwise all addresses go into a
        /// single message as Bcc, and SendAsync receives a new Guid as its user token.
        /// </summary>
        public void SendNewDefaultActMailAsync(List<string> mails, string link, string institutionName)
        {
            if (mails.Count > 0)
            {
                SmtpClient smptClient = CreateSmptClient();
                string body = GetNewActBody(link,institutionName);
                MailMessage message = CreateMailMessage(mails, body, SUBJECT_NEW_ACT);
                smptClient.SendAsync(message, Guid.NewGuid());
            }
        }

        /// <summary>
        /// Has no empty check, and the caller's body is used as the HTML body exactly as given, so
        /// it must already be HTML.
        /// </summary>
        public void SendConsultationsResponseToCommentMailAsync(string mail, string title, string body)
        {
            SmtpClient smptClient = CreateSmptClient();
            MailMessage message = CreateMailMessage(mail, body, title);
            smptClient.SendAsync(message, Guid.NewGuid());
        }

        /// <summary>
        /// Same flow as SendNewDefaultActMailAsync, but the subject and body come from the caller
        /// and the body goes straight into HtmlBody.
        /// </summary>
        public void SendNewActMailAsync(List<string> mails, string title, string body)
        {
            if (mails.Count > 0)
            {
                SmtpClient smptClient = CreateSmptClient();
                MailMessage message = CreateMailMessage(mails, body, title);
                smptClient.SendAsync(message, Guid.NewGuid());
            }
        }

        /// <summary>
        /// Every inserted value passes through HtmlEncode, including the link, which is placed
        /// inside a double-quoted href attribute.
        /// </summary>
        private string GetNewActBody(string link, string institutionName)
        {
            StringBuilder body = new StringBuilder();
            body.Append("Pojawił sie nowy akt w instytucji ");
            body.Append(HtmlEncode(institutionName));
            body.Append("<br>");
            body.Append("Link do nowego aktu: ");
            body.Append(String.Format("<a href = \"{0}\">Link</a>", HtmlEncode(link)));
            return body.ToString();
        }

        /// <summary>
        /// The institution name appears twice: once in the thank-you sentence and once as the
        /// signature after two line breaks.
        /// </summary>
        private string GetActivationBody(string link, string displayName, string institutionName, string institutionLink, string fax, string phone, string email)
        {
            StringBuilder body = new StringBuilder();
            body.Append("Witaj ");
            body.Append(HtmlEncode(displayName));
            body.Append("!");
            body.Append("<br>");
            body.Append("Dziękujemy za rejestrację w systemie Baza Aktów Prawnych ");
            body.Append(HtmlEncode(institutionName));
            body.Append(", na portalu ");
            body.Append(HtmlEncode(institutionLink));
            body.Append("<br>");
            body.Append("Aby aktywować konto kliknij poniższy link:");
            body.Append("<br>");
            body.Append(String.Format("<a href = \"{0}\">Link</a>", HtmlEncode(link)));
            body.Append("<br>");
            body.Append("Jeżeli nie zakładałeś konta na portalu, proszę zignoruj tą informację.");
            body.Append("<br>");
            body.Append("Wiadomość ta została wysłana automatycznie, nie odpowiadaj na nią.");
            body.Append("<br>");
            body.Append("<br>");
            body.Append(HtmlEncode(institutionName));
            // Each contact line is appended only when the IsNotNullOrEmpty check on its value
            // passes, and each ends with its own <br>.
            if (phone.IsNotNullOrEmpty())
            {
                body.Append("Telefon: ");
                body.Append(HtmlEncode(phone));
                body.Append("<br>");
            }
            if (fax.IsNotNullOrEmpty())
            {
                body.Append("Fax: ");
                body.Append(HtmlEncode(fax));
                body.Append("<br>");
            }
            if (email.IsNotNullOrEmpty())
            {
                body.Append("Email: ");
                body.Append(HtmlEncode(email));
                body.Append("<br>");
            }
            return body.ToString();
        }

        /// <summary>
        /// Wraps WebUtility.HtmlEncode so markup characters in user data render as text. For
        /// example, "A&amp;B" becomes "A&amp;amp;B", and a double quote in a link becomes
        /// &amp;quot;, so it cannot close the href attribute.
        /// </summary>
        private static string HtmlEncode(string value)
        {
            return System.Net.WebUtility.HtmlEncode(value);
        }

        private string GetNewPasswordBody(string password, int institutionId)
        {
            string loginLink = GetLoginLink(institutionId);
            StringBuilder body = new StringBuilder();
            body.Append("Twoje hasło zostało zresetowane.");
            body.Append("<br>");
            body.Append("Nowe hasło:");
            body.Append("<br>");
            body.Append(HtmlEncode(password));
            body.Append("<br>Aby się zalogować kliknij poniższy link<br>");
            body.Append(String.Format("<a href = \"{0}\">Link</a>", HtmlEncode(loginLink)));
            return body.ToString();
        }

        /// <summary>
        /// Joins the Host setting directly to the institution path without adding a separator. With
        /// Host "H" and id 5, the result is "H/institution/5/login".
        /// </summary>
        private string GetLoginLink(int institutionId)
        {
            var hostName = ConfigurationManager.AppSettings["Host"];
            var body = new StringBuilder();
            body.Append(hostName);
            body.Append("/institution/");
            body.Append(institutionId);
            body.Append("/login");
            return body.ToString();
        }

        private string GetResetPasswordBody(string link)
        {
            StringBuilder body = new StringBuilder();
            body.Append("Dzięki tej wiadomości będziesz mógł zresetować swoje hasło.");
            body.Append("<br>");
            body.Append("Jeśli to nie Ty rozpocząłeś proces odnawiania hasła usuń tę wiadomość ze swojej skrzynki.Masz 48 godzin na kontynuowanie procesu. Po tym czasie link do przypomnienia wygaśnie.");
            body.Append("Aby zresetować swoje hasło kliknij w poniższy link");
            body.Append("<br>");
            body.Append(String.Format("<a href = \"{0}\">Link</a>", HtmlEncode(link)));
            body.Append("<br>");
            body.Append("Po odwiedzeniu tej strony Twoje hasło zostanie zresetowane i wysłane do Ciebie poprzez e-mail.");
            return body.ToString();
        }

        /// <summary>
        /// Public, and reads every setting afresh on each call. The port and SSL values are
        /// converted by the ToInt and ToBool extensions.
        /// </summary>
        public SmtpClient CreateSmptClient()
        {
            SmtpClient smptClient = new SmtpClient();
            smptClient.Host = ConfigurationManager.AppSettings[HOST];
            smptClient.Username = ConfigurationManager.AppSettings[USER_NAME];
            int port = ConfigurationManager.AppSettings[PORT].ToInt();
            smptClient.Port = port;
            smptClient.Password = ConfigurationManager.AppSettings[PASSWORD];
            smptClient.EnableSsl = ConfigurationManager.AppSettings[SSL].ToBool();
            return smptClient;
        }

        /// <summary>
        /// Bcc keeps list recipients hidden from one another and leaves To empty. Addresses are
        /// added in list order.
        /// </summary>
        private MailMessage CreateMailMessage(List<string> mails, string body, string subject)
        {
            var message = new MailMessage();
            string email = ConfigurationManager.AppSettings[USER_NAME];
            string display_name = ConfigurationManager.AppSettings[DISPLAY_NAME];
            message.From = new MailAddress(email, display_name);
            message.Subject = subject;
            message.HtmlBody = body;
            foreach (var mail in mails)
            {
                message.Bcc.Add(mail);
            }
            return message;
        }

        /// <summary>
        /// Single-recipient variant, where the address goes to To instead of Bcc.
        /// </summary>
        private MailMessage CreateMailMessage(string to, string body, string subject)
        {
            MailMessage message = new MailMessage();
            string email = ConfigurationManager.AppSettings[USER_NAME];
            string display_name = ConfigurationManager.AppSettings[DISPLAY_NAME];
            message.From = new MailAddress(email, display_name);
            message.Subject = subject;
            message.HtmlBody = body;
            message.To.Add(to);
            return message;
        }
    }
}
