/*
 * Plain data for a style's paragraph layout: its alignment, three indents, and the space before
 * and after, with no defaults beyond zero.
 */
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Styles
{
    public class WordParagraphFormat
    {
        public ParagraphAlignment Alignment { get; set; }

        public float LeftIndent { get; set; }

        public float FirstLineIndent { get; set; }

        public float RightIndent { get; set; }

        public float SpaceAfter { get; set; }

        public float SpaceBefore { get; set; }
    }
}
