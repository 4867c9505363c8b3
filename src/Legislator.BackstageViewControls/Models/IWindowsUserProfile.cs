/*
 * Read-only profile of a Windows user: display, user and domain names, an avatar image and an
 * email address.
 */
using System.Drawing;

namespace Legislator.BackstageViewControls.Models
{
    public interface IWindowsUserProfile
    {
        string DisplayName { get; }
        string UserName { get; }
        string DomainName { get; }

        Image Avatar { get; }
        string EmailAddress { get; }
    }
}
