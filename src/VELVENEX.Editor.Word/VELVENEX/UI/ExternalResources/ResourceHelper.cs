using System.Drawing;

namespace VELVENEX.UI.ExternalResources
{
    /// <summary>
    /// The programs' icons kept outside their forms.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Legislator Magic's icon (a blank placeholder).
        /// </summary>
        public static Icon MagicIcon
        {
            get { return new Icon(typeof(ResourceHelper).Assembly.GetManifestResourceStream("VELVENEX.UI.ExternalResources.MagicIcon.ico")); }
        }
    }
}
