// Stand-in for Aspose.Pdf (stubs/Aspose): fonts and text state of stamps; a font is found on this
// machine by its family name when it is drawn (stubs/Aspose/Shared/StandInFonts.cs).
namespace Aspose.Pdf.Text
{
    public enum FontStyles { Regular }

    public class Font
    {
        internal Font(string fontName)
        {
            FontName = fontName;
        }

        internal string FontName { get; }
    }

    public static class FontRepository
    {
        public static Font FindFont(string fontName) => new Font(fontName);
    }

    public class TextState
    {
        public Font Font { get; set; }

        public float FontSize { get; set; } = 12;

        public FontStyles FontStyle { get; set; }
    }
}
