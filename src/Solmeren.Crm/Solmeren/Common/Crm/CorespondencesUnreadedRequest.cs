/*
 * Pairs an email address with a tax identifier as a request body.
 */
namespace Solmeren.Common.Crm
{
    public partial class CorespondencesUnreadedRequest
    {
        public string email { get; set; }
        public string taxid{ get; set; }
    }
}
