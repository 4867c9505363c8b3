using System.ComponentModel;
using System.Linq;

namespace System
{
    /// <summary>
    /// Helpers of the backstage's pages: link checks of the start page, the recent files' user
    /// names and the designer check.
    /// </summary>
    public static class BackstageExtensions
    {
        /// <summary>
        /// Whether the text starts with any of the patterns.
        /// </summary>
        public static bool StartsWith(this string text, bool ignoreCase, params string[] patterns)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return text != null && patterns.Any(x => text.StartsWith(x, comparison));
        }

        /// <summary>
        /// The user name of a login as the files store it (DOMAIN\login gives login).
        /// </summary>
        public static string GetUserName(this string login)
        {
            if (login.IsNullOrEmpty())
            {
                return string.Empty;
            }
            return login.Substring(login.LastIndexOf('\\') + 1);
        }

        public static bool IsDesignMode(this LicenseUsageMode mode)
        {
            return mode == LicenseUsageMode.Designtime;
        }
    }
}
