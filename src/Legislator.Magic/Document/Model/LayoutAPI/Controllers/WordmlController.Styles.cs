using System;
using Legislator.Magic.Document.Model.Styles;
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers {
    public partial class WordmlController {
        /// <summary>
        /// Gives the selection the Word style that the configuration names: a paragraph style to its
        /// paragraphs, a character style to its text. No configuration, or a style the document
        /// does not hold, leaves the selection as it is.
        /// </summary>
        public void SetStyle(StyleConfiguration style) {
            var wordStyle = style.IsNull() ? null : GetStyle(style.Name);
            if (wordStyle.IsNull()) {
                return;
            }

            object value = wordStyle;
            Document.Application.Selection.set_Style(ref value);
        }

        /// <summary>
        /// The document's style of that local name, or null when the document has none.
        /// </summary>
        public Style GetStyle(string styleName) {
            foreach (Style style in Document.Styles) {
                if (style.NameLocal == styleName) {
                    return style;
                }
            }
            return null;
        }
    }
}
