/*
 * Settable holder for a Windows user's display, account and domain names, avatar and email
 * address.
 */
using System.Drawing;

namespace Legislator.BackstageViewControls.Models
{
    public class WindowsUserProfile : IWindowsUserProfile
    {
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public string DomainName { get; set; }
        public Image Avatar { get; set; }
        public string EmailAddress { get; set; }
    }
}
