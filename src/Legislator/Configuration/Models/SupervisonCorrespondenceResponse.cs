/*
 * Carries a redirection flag with a mailbox and its response text.
 */
namespace Legislator.Configuration.Models
{
    public class SupervisonCorrespondenceResponse
    {
        public bool IsRedirected { get; set; }
        public string MailBox { get; set; }
        public string MailBoxResponse { get; set; }
    }
}
