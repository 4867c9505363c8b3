/*
 * Wraps a single result string as a response body.
 */
namespace Solmeren.Common.Crm
{
    public partial class NotificationResult
    {
        public string result { get; set; }
    }
}
