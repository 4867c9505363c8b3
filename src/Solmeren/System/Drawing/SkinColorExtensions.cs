/*
 * Maps the active DevExpress skin name to background, header text and text colors, each parsed
 * from an HTML hex string with ColorTranslator.
 */
using DevExpress.LookAndFeel;

namespace System.Drawing
{
    public static class SkinColorExtensions
    {
        public static Color GetBackgroundColor(this UserLookAndFeel skin)
        {
            // Skin names must match exactly, including case; any other name, or a null one, falls
            // to the default. A null skin object throws when SkinName is read.
            switch (skin.SkinName)
            {
                case "Office 2013":
                        return ColorTranslator.FromHtml("#FFFFFF");
                case "Office 2013 Dark Gray":
                        return ColorTranslator.FromHtml("#F3F3F3");
               
                case "Office 2013 Light Gray":
                    return ColorTranslator.FromHtml("#FAFAFA");
                case "Office 2016 Dark":
                    return ColorTranslator.FromHtml("#696969");
                case "Office 2016 Black":
                    return ColorTranslator.FromHtml("#262626");
                case "Office 2016 Colorful":
                    // Office 2016 Colorful shares its background with Office 2013 Light Gray.
                    return ColorTranslator.FromHtml("#FAFAFA");
                default:
                    return Color.WhiteSmoke;
            }
        }

        public static Color GetHeaderForeColor(this UserLookAndFeel skin)
        {
            // For each Office 2016 skin the header color is the same as the one GetForeColor
            // returns, while the Office 2013 skins get header colors distinct from their text
            // colors.
            switch (skin.SkinName)
            {
                case "Office 2013":
                    return ColorTranslator.FromHtml("#0072C6");
                case "Office 2013 Dark Gray":
                    return ColorTranslator.FromHtml("#2B579A");
                case "Office 2013 Light Gray":
                    return ColorTranslator.FromHtml("#1968C4");
                case "Office 2016 Dark":
                    return ColorTranslator.FromHtml("#F4F4F4");
                case "Office 2016 Black":
                    return ColorTranslator.FromHtml("#DADADA");
                case "Office 2016 Colorful":
                    return ColorTranslator.FromHtml("#444444");

                default:
                    return Color.DarkGray;
            }
        }

        public static Color GetForeColor(this UserLookAndFeel skin)
        {
            // Office 2013 and Office 2013 Dark Gray share one text color. An unknown skin gets
            // DarkGray, the same fallback as the header color, while the background fallback is
            // WhiteSmoke.
            switch (skin.SkinName)
            {
                case "Office 2013":
                    return ColorTranslator.FromHtml("#3B3B3B");
                case "Office 2013 Dark Gray":
                    return ColorTranslator.FromHtml("#3B3B3B");
                case "Office 2013 Light Gray":
                    return ColorTranslator.FromHtml("#444444");
                case "Office 2016 Dark":
                    return ColorTranslator.FromHtml("#F4F4F4");
                case "Office 2016 Black":
                    return ColorTranslator.FromHtml("#DADADA");
                case "Office 2016 Colorful":
                    return ColorTranslator.FromHtml("#444444");
                default:
                    return Color.DarkGray;
            }
        }


    }
}
