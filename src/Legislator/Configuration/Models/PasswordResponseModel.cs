/*
 * Response shape telling whether a password change is required, with pattern and info pairs for
 * the new password; RegexInfo starts as an empty list.
 */
using System.Collections.Generic;

namespace Legislator.Configuration.Models
{
    public class PasswordResponseModel
    {
        public bool IsPasswordChangeRequired { get; set; }
        public List<RegexInfoModel> RegexInfo { get; set; }
        public PasswordResponseModel()
        {
            RegexInfo = new List<RegexInfoModel>();
        }
    }

    public class RegexInfoModel
    {
        public string Info { get; set; }
        public string Pattern { get; set; }
    }
}
