/*
 * Wraps a notification number as the only field of a request body.
 */
namespace Solmeren.Common.Crm
{
    public partial class CorespondencesListRequest
    {
        public string notificationNumber { get; set; }
    }
}
