// Stand-in for Aspose.Network.Mail (stubs/Aspose): HTML mail over SMTP, handed on to System.Net.Mail.
using System.Collections.Generic;
using System.Net;
using Net = System.Net.Mail;

namespace Aspose.Network.Mail
{
    public class MailAddress
    {
        public MailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName;
        }

        internal string Address { get; }

        internal string DisplayName { get; }
    }

    public class MailAddressCollection
    {
        internal readonly List<string> Addresses = new List<string>();

        public void Add(string address) => Addresses.Add(address);
    }

    public class MailMessage
    {
        public MailAddress From { get; set; }

        public MailAddressCollection To { get; } = new MailAddressCollection();

        public MailAddressCollection Bcc { get; } = new MailAddressCollection();

        public string Subject { get; set; }

        public string HtmlBody { get; set; }

        internal Net.MailMessage ToNet()
        {
            var message = new Net.MailMessage { Subject = Subject, Body = HtmlBody, IsBodyHtml = true, BodyEncoding = System.Text.Encoding.UTF8, SubjectEncoding = System.Text.Encoding.UTF8 };
            if (From != null)
                message.From = new Net.MailAddress(From.Address, From.DisplayName);
            To.Addresses.ForEach(message.To.Add);
            Bcc.Addresses.ForEach(message.Bcc.Add);
            return message;
        }
    }

    public class SmtpClient
    {
        public string Host { get; set; }

        public int Port { get; set; } = 25;

        public string Username { get; set; }

        public string Password { get; set; }

        public bool EnableSsl { get; set; }

        public void Send(MailMessage message)
        {
            using (var client = Client())
            using (var mail = message.ToNet())
                client.Send(mail);
        }

        /// <summary>Sends on another thread; the token is handed to the completion as its user state.</summary>
        public void SendAsync(MailMessage message, object userToken)
        {
            var client = Client();
            var mail = message.ToNet();
            client.SendCompleted += (sender, e) =>
            {
                mail.Dispose();
                client.Dispose();
            };
            client.SendAsync(mail, userToken);
        }

        private Net.SmtpClient Client() => new Net.SmtpClient(Host, Port)
        {
            EnableSsl = EnableSsl,
            Credentials = string.IsNullOrEmpty(Username) ? null : new NetworkCredential(Username, Password)
        };
    }
}
