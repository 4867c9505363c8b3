/*
 * Plain data for a style's font: on/off traits as TriState, the font name and size, and the colour
 * stored as an int.
 */
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Styles
{
    public class WordFont
    {
        public TriState AllCaps { get; set; }
        public TriState Bold { get; set; }
        public TriState Italic { get; set; }
        public TriState Underline { get; set; }

        public string Name { get; set; }

        public float Size { get; set; }

        public int Color { get; set; }
    }
}
