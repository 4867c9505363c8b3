/*
 * Carries an HTML element's details for a tree node's Tag, plus a shortened copy of its inner text
 * for tooltips.
 */
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class TreeNodeTag
    {
        public HtmlElement HTMLElement { get; set; }
        public string LocalName { get; set; }
        public string Number { get; set; }
        public string Path { get; set; }
        public string Id { get; set; }
        public string InnerText { get; set; }
        public string InnertextToolTip
        {
            get {
                if (!string.IsNullOrEmpty(InnerText))
                {
                    // Text longer than 50 characters is cut to 50 and gets "...", so 60 characters
                    // become 53; shorter text is returned unchanged.
                    if (InnerText.Length > 50)
                        return InnerText.Substring(0, 50) + "...";
                    else
                        return InnerText;                    
                }
                else
                return string.Empty;
            }
        }
    }
}
