using System.Drawing;

namespace VELVENEX.UI.ExternalResources
{
    /// <summary>
    /// The programs' icons kept outside their forms.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Legislator Magic's icon, from its 16-pixel picture.
        /// </summary>
        public static Icon MagicIcon
        {
            get { return Icon.FromHandle(VELVENEX.Editor.Word.Properties.Resources.MagicIcon16.GetHicon()); }
        }
    }
}
