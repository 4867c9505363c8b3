/*
 * Plain data for one style: its local name, its paragraph and font settings, and BasedOn as a
 * string.
 */
namespace Legislator.Magic.Document.Model.Styles
{
    public class WordStyle
    {
        public string NameLocal { get; set; }

        public WordParagraphFormat ParagraphFormat { get; set; }

        public WordFont Font { get; set; }
        public string BasedOn { get; set; }
    }
}
