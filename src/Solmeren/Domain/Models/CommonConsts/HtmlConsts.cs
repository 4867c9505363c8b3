/*
 * Holds string constants for HTML tag names and for attribute and style names, so code that builds
 * or reads markup can use them instead of literals. The class has no state or methods. Each member
 * is a compile-time const, so its value is copied into any assembly that uses it, and a change
 * needs those assemblies rebuilt.
 */
namespace Solmeren.Domain.Models.CommonConsts {
    public class HtmlConsts {
        #region Tags
        public const string DIV = "div";
        public const string UL = "ul";
        public const string LI = "li";
        public const string STRONG = "strong";
        public const string LABEL = "label";
        public const string SPAN = "span";
        public const string INPUT = "input";
        public const string IMG = "img";
        public const string A = "a";
        public const string H2 = "h2";
        public const string P = "p";
        public const string HR = "hr";
        public const string I = "i";
        public const string BR = "br";
        public const string ROOT = "root";
        public const string U = "u";
        public const string TABLE = "table";
        public const string TR = "tr";
        public const string TD = "td";
        public const string HEAD = "head";
        public const string COL = "col";
        public const string COLGROUP = "colgroup";
        public const string HTML = "html";
        public const string BODY = "body";
        #endregion

        #region Attrs
        public const string SRC = "src";
        public const string CLASS = "class";
        /// <summary>
        /// Although it sits under Attrs, this is a CSS property name used inside a style value, as
        /// are text-align, text-indent and padding.
        /// </summary>
        public const string FONT_SIZE = "font-size";
        public const string COLSPAN = "colspan";
        public const string ROWSPAN = "rowspan";
        public const string STYLE = "style";
        public const string ID = "id";
        public const string TYPE = "type";
        public const string HREF = "href";
        public const string TARGET = "target";
        /// <summary>
        /// HTML reserves the data- prefix for custom attributes, so these names cannot clash with
        /// standard ones.
        /// </summary>
        public const string DATA_COL_WIDTH = "data-col-width";
        public const string DATA_IMG_FILE_NAME = "data-img-file-name";
        public const string TEXT_ALIGN = "text-align";
        /// <summary>
        /// These four are values for text-align, not names.
        /// </summary>
        public const string LEFT = "left";
        public const string RIGHT = "right";
        public const string JUSTIFY = "justify";
        public const string CENTER = "center";
        public const string TEXT_INDENT = "text-indent";        
        public const string PADDING = "padding";
        #endregion
    }
}
