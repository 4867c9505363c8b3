using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solmeren.CommonClasses.Extensions
{
    /// <summary>
    /// Provides methods to extend behavior of HTMLGenericControl
    /// </summary>
    public static class HTMLGenericControlExtension
    {
        /// <summary>
        /// Returns control in html format
        /// </summary>
        /// <returns>html string which represents control</returns>
        public static string RenderHtmlString(this HtmlGenericControl htmlControl)
        {
            string controlHtmlText = string.Empty;
            using (var sr = new StringWriter())
            {
                // The writer is closed only after the buffer is read, and the using block then
                // disposes the underlying StringWriter.
                var hw = new HtmlTextWriter(sr);
                htmlControl.RenderControl(hw);

                controlHtmlText = sr.ToString();

                hw.Close();
            }

            return controlHtmlText;
        }
    }
}
