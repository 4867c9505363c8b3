/*
 * Helpers over Word interop objects. GetStyleName returns a paragraph's local style name, or an
 * empty string for a null paragraph, a missing or unnamed style, or an exception raised by the COM
 * calls; ToWdColor packs a System.Drawing colour into Word's colour number.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Drawing;

namespace Legislator.Magic.Document.Model.LayoutAPI.Extensions {
    /// <summary>
    /// Rozszerzenia obiektu Word.Paragraph
    /// </summary>
    public static class WordParagraphExtensions {
        /// <summary>
        /// Metoda zwraca nazwę stylu akapitu
        /// </summary>
        /// <param name="paragraph">obiekty <see cref="Paragraph"/></param>
        public static string GetStyleName(this Paragraph paragraph) {
            // COM access to a paragraph's style can throw, and any exception ends in the
            // empty-string result.
            try {
                if (paragraph.IsNotNull()) {
                    var paragraphStyle = paragraph.Style;
                    if (paragraphStyle != null) {
                        string name = paragraphStyle.NameLocal;
                        if (name.IsNotNullOrEmpty()) {
                            return name;
                        }
                    }
                }
            } catch { }
            return string.Empty;
        }

        public static WdColor ToWdColor(this Color c) {
            // Red is the lowest byte, then green, then blue, and alpha is ignored: (255,0,0) gives
            // 255 and (0,0,255) gives 16711680.
            return (WdColor)(c.R + 256 * c.G + 65536 * c.B);
        }
    }
}
