/*
 * Pairs an email address with a correspondence id as one request body.
 */
namespace Solmeren.Common.Crm
{
    public partial class CorespondencesIsReadedRequest
    {
        public string corespondenceClientReadEmail { get; set; }
        public int corespondenceId { get; set; }
    }
}
