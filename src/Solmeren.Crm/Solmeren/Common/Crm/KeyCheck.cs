/*
 * Wraps one key string as the only field of a request body.
 */
namespace Solmeren.Common.Crm
{
    public partial class KeyCheck
    {
        public string checkKey { get; set; }
    }
}
