using System.Drawing;
using System.Linq;
using CommonShared.Attributes;

namespace Legislator.Editor.Services.Visitors
{
    /// <summary>
    /// A stretch of text with one tracking-changes formatting: added text is coloured and
    /// underlined, deleted text is coloured and struck out, and text that one author added and
    /// another deleted carries both, the adder's colour on the underline.
    /// </summary>
    public class TrackingChangesRun
    {
        public int Position { get; set; }
        public int Length { get; set; }
        public int End => Position + Length;
        public string Text { get; set; }
        public Color ForeColor { get; set; }
        public Color UnderlineColor { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }

        public bool IsColoredText => !ForeColor.CompareColors(Color.Black);

        /// <summary>
        /// The author's session whose colour the text has: its place in the colour range of that
        /// author (see TrackingChangesColorNameAttribute.GetColor), or -1 for a colour of no range.
        /// </summary>
        public int ChangeNumber
        {
            get
            {
                var range = ForeColor.GetTrackingChangesColorsRange();
                if (range == null)
                {
                    return -1;
                }
                var attr = range.Value.GetTrackingChangesColorNameAttribute();
                var colors = TrackingChangesColorNameAttributeExtensions.RgbLinearInterpolate(ColorTranslator.FromHtml(attr.StartColor),
                    ColorTranslator.FromHtml(attr.EndColor), TrackingChangesColorNameAttribute.COUNT);
                return colors.FindIndex(x => x.ToArgb() == ForeColor.ToArgb());
            }
        }

        /// <summary>
        /// Whether the other run is the same change: the same colour, underline, strikeout and
        /// underline colour.
        /// </summary>
        public bool Same(TrackingChangesRun other)
        {
            return other != null
                   && ForeColor.ToArgb() == other.ForeColor.ToArgb()
                   && Underline == other.Underline
                   && Strikeout == other.Strikeout
                   && (!Underline || UnderlineColor.ToArgb() == other.UnderlineColor.ToArgb());
        }
    }
}
