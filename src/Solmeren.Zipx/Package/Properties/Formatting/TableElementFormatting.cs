/*
 * Serializable table font settings. GetFont builds a new Font from the family and size, and falls
 * back to 9-point Times New Roman whenever construction throws.
 */
using System;
using System.Drawing;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class TableElementFormatting
    {
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public bool InsertTableWithHtml { get; set; }
        public Font GetFont()
        {
            try
            {
                return new Font(FontFamily, FontSize);
            }
            catch
            {
                return new Font("Times New Roman", 9);
            }
        }
    }
}
