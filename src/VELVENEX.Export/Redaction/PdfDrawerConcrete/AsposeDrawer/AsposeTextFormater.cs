/*
 * Builds black, Unicode Aspose formatted-text objects whose measured widths are used to position
 * header strings. It defaults to Times New Roman at 9 points and also has a Verdana variant.
 */
using System.Drawing;
using Aspose.Pdf.Facades;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer
{
    public class AsposeTextFormater
    {
        /// <summary>
        /// The stamp code applies these same font defaults, so measured widths match the drawn
        /// text.
        /// </summary>
        public const float DefaultFontSzie = 9f;
        public const string DefaultFontName = "Times New Roman";

        public static Aspose.Pdf.Facades.FormattedText GetTextFormater(string text, float textSize = DefaultFontSzie, string fontName = DefaultFontName)
        {
            return new Aspose.Pdf.Facades.FormattedText(text, Color.Black, fontName, EncodingType.Unicode, true, DefaultFontSzie);
        }
        static string fontVerdana = "Verdana";
        public static Aspose.Pdf.Facades.FormattedText GetTextFormaterVerdana(string text)
        {
            return GetTextFormater(text, DefaultFontSzie, fontVerdana);
        }
    }
}
