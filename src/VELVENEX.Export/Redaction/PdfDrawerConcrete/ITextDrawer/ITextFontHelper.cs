using iTextSharp.text;
using iTextSharp.text.pdf;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Font = iTextSharp.text.Font;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    /// <summary>
    /// Class ITextFontHelper
    /// </summary>
    public class ITextFontHelper
    {
        /// <summary>
        /// The font family time new roman
        /// </summary>
        public static string FontFamilyTimeNewRoman = "Times New Roman";

        /// <summary>
        /// Gets the font width.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="fontFamily">The font family.</param>
        /// <returns>System.Single.</returns>
        public static float GetFontWidth(string text, float fontSize, string fontFamily)
        {
            using (var font = new System.Drawing.Font(fontFamily, fontSize))
            // A TextBox is created only to get a Graphics object for measuring; both are
            // disposed after use.
            using (var textBox1 = new TextBox())
            using (var grpahicsObj = textBox1.CreateGraphics())
            {
                var textFormatFlags = TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding;
                var width = TextRenderer.MeasureText(grpahicsObj, text, font, new Size(System.Int16.MaxValue, System.Int16.MaxValue), textFormatFlags);
                return width.Width;
            }
        }

        /// <summary>
        /// Gets the registered fonts list.
        /// </summary>
        /// <value>The registered fonts list.</value>
        protected static List<string> RegisteredFontsList { get; set; }

        /// <summary>
        /// Gets the base font time new roman for header9pt.
        /// </summary>
        /// <returns>BaseFont.</returns>
        public static BaseFont GetBaseFontTimeNewRomanForHeader9pt()
        {
            return GetFontTimeNewRoman(9).GetCalculatedBaseFont(false);
        }

        /// <summary>
        /// Gets the base font time new roman.
        /// </summary>
        /// <returns>BaseFont.</returns>
        public static BaseFont GetBaseFontTimeNewRoman()
        {
            return GetFontTimeNewRoman().GetCalculatedBaseFont(false);
        }

        /// <summary>
        /// Adds the registered font.
        /// </summary>
        /// <param name="fontFamily">The font family.</param>
        /// <returns>System.Boolean.</returns>
        private static bool AddRegisteredFont(string fontFamily)
        {
            // The list is shared and static, so it records each font name only once for the whole
            // process.
            if (RegisteredFontsList.IsNull())
            {
                RegisteredFontsList = new List<string>();
            }

            if(RegisteredFontsList.Contains(fontFamily))
            {
                return false;
            }

            RegisteredFontsList.Add(fontFamily);
            return true;
        }

        /// <summary>
        /// Gets the font time new roman for header.
        /// </summary>
        /// <param name="fontSize">Size of the font.</param>
        /// <returns>Font.</returns>
        public static Font GetFontTimeNewRoman(float fontSize)
        {
            var fontName = "sanskrit";
            // Uses times.ttf of the fonts folder (the Windows Fonts folder; under Mono the user's ~/.fonts).
            var fontPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "times.ttf");
            // The font file is registered with FontFactory only on first use of the name.
            if (AddRegisteredFont(fontName))
            {
                FontFactory.Register(fontPath, fontName);
            }
            // CP1250 encoding with embedding, so that Polish characters are drawn from the
            // embedded font.
            var newFont = FontFactory.GetFont(fontName, BaseFont.CP1250, true, fontSize);
            return newFont;
        }

        /// <summary>
        /// Gets the font time new roman.
        /// </summary>
        /// <returns>Font.</returns>
        public static Font GetFontTimeNewRoman()
        {
            return GetFontTimeNewRoman(36);
        }
    }
}
