/*
 * Holds the string fields of a key check reply and derives a boolean from status.
 */
namespace Solmeren.Common.Crm
{
    public partial class KeyCheckResult
    {      
        public string status { get; set; }
        public string message { get; set; }
        public string keyisok { get; set; }
        public string dateExpired { get; set; }
        public bool Result
        {
            get
            {
                // The match is exact and case-sensitive, so "OK", "ok" or null give false; keyisok
                // is not consulted.
                return status == "Ok";
            }
        }
    }
}
