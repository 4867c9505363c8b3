/*
 * Contract for settable user details: user name, position and organizational unit.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface IUserMetdata
    {
        string UserName { get; set; }
        string Position { get; set; }
        string OrganizationalUnit { get; set; }
    }
}
