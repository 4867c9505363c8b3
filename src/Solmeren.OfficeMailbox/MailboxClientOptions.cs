/*
 * Plain settings holder: three boolean flags about running sign-in in a separate process, its x86
 * variant, and user choice.
 */
namespace Solmeren.OfficeMailbox
{
    public class MailboxClientOptions
    {
        public bool SignInSeparatedProcess { get; set; }
        public bool SignInSeparatedProcessx86 { get; set; }
        public bool AllowUserToChangeSignProcess { get; set; }       
    }
}
