/*
 * Inline CSS fragments used as style attribute values on generated table and paragraph elements.
 * Every fragment ends in "; " so fragments can be appended to one another into a single style
 * string.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    public class XMLStyleDefinition
        {
        public const string style_Width100Procent = "width:100%; ";
        public const string style_alignTextCenter = "text-align:center; ";
        public const string style_alignTextLeft = "text-align:left; ";
        public const string style_alignTextRight = "text-align:right ; ";
        public const string style_text_Bold = "font-weight:bold; ";
        public const string style_border_Solid1 = "border: solid 1px black; ";
        public const string style_TableThinBorder = "border-collapse:collapse; ";
        /// <summary>
        /// The combined fragments equal the single ones joined in order; for example this one is
        /// style_alignTextCenter followed by style_text_Bold.
        /// </summary>
        public const string style_Bold_And_Center = "text-align:center; font-weight:bold; ";
        public const string style_Bold_And_Right = "text-align:right ; font-weight:bold; ";

        /// <summary>
        /// Each BORDER_ value starts with the text of style_border_Solid1 and adds alignment and
        /// weight, so this one is border, then right alignment, then bold.
        /// </summary>
        public const string BORDER_Bold_ALign_RIGHT = "border: solid 1px black; text-align:right ; font-weight:bold; ";
        public const string BORDER_Bold_Align_CENTER = "border: solid 1px black; text-align:center; font-weight:bold; ";
        public const string BORDER_Bold = "border: solid 1px black; font-weight:bold; ";
        public const string BORDER_align_RIGHT = "border: solid 1px black; text-align:right ; ";
        public const string BORDER_Align_CENTER = "border: solid 1px black; text-align:center; ";

        public const string BORDER_Align_Left = "border: solid 1px black; text-align:left; ";
        public const string BORDER_SOLID = "border: solid 1px black; ";
        /// <summary>
        /// Keeps the width and colour of the solid border but with style none, so no border line is
        /// drawn.
        /// </summary>
        public const string BORDER_NONE = "border: none 1px black; ";
        }
    }
