/*
 * A plain data holder for a user's login name, name parts and admin flag, with no behaviour of its
 * own.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared;
using Newtonsoft.Json;

namespace Legislator.Configuration.Models
{
    public class UserData
    {
        public string LoginName { get; set; }
        public string MiddleName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsAdmin { get; set; }
    }
}
