/*
 * Groups correspondence ids under one notification number. The list starts empty so entries can be
 * added at once, and each entry holds only an id.
 */
using System.Collections.Generic;

namespace Solmeren.Common.Crm
{
    public class CorespondencesUnreadedResponse
    {
        public string notificationNumber { get; set; }
        public List<NotificationCorespondenceUnreadedResponse> notificationCorespondence { get; set; }
        public CorespondencesUnreadedResponse()
        {
            notificationCorespondence= new List<NotificationCorespondenceUnreadedResponse>();
        }
    }
    public class NotificationCorespondenceUnreadedResponse
    {
        public int corespondenceId { get; set; }
    }

}
