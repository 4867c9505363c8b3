/*
 * HTML tag and attribute names kept as string constants for building elements with XElement.
 */
namespace GALRIZO.BestiaPlugin.Service
{

    public static class HtmlElement
    {
        public const string BR = "br";
        public const string TABLE = "table";
        /// <summary>
        /// COLUMN_DIVIDE and TR both hold "tr", so either one produces a table row element.
        /// </summary>
        public const string COLUMN_DIVIDE = "tr";
        public const string TR = "tr";
        public const string TD = "td";
        public const string DIV = "div";

        public const string STYLE = "style";

        public const string COLLSPAN = "colspan";
        public const string ROWSPAN = "rowspan";
        public const string CELLSPACING = "cellspacing";

        /// <summary>
        /// Paragraph is the only constant not named in upper case; it holds the "p" tag.
        /// </summary>
        public const string Paragraph = "p";

        public const string SPAN = "span"; 
    }
}
