/*
 * Read-only view of the notification number, subject and content, implemented by Corespondence and
 * CorespondenceRegistered.
 */
namespace Solmeren.Common.Crm
{
    public interface ICorespondence
    {
        string notificationNumber { get; }
        string corespondenceSubject { get; }
        string corespondenceContent { get; }
    }
}
