/*
 * Pairs an email address with a status string as a request body.
 */
namespace Solmeren.Common.Crm
{
    public partial class NotificationListRequest
    {
        public string email { get; set; }
        public string status { get; set; }
    }
}
