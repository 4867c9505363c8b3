/*
 * Carries a key plus the computer name, logged IP, login, tax value and user name sent along with
 * it.
 */
namespace Solmeren.Common.Crm
{
    public class KeyUsedSave
    {
        public string key { get; set; }
        public string computerName { get; set; }
        public string loggedIp { get; set; }
        public string usedLogin { get; set; }
        public string usedTax { get; set; }
        public string userName { get; set; }
    }
}
