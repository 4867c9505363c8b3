/*
 * One run of paragraph text with its format and flags; the one-string constructor sets only the
 * symbol of a new attribute and leaves Text and Format null.
 */
using System;
using static LegislatorWord.DocTree.Logic.Paragraph.WordParagraph;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable]
    public class WordParagraphRange : IWordParagraphRange
    {
        public bool AddRangeAtTheEndOfParagraph { get; set; }
        public bool SetCursorAfterRange { get; set; }
        public string Text { get; set; }
        public IRangeFormat Format { get; set; }
        public bool OnlyFormat { get; set; }
        public string NewAttributeSymbol { get; set; }

        public IDocGroupAttribute NewAttribute { get; set; }

        public WordParagraphRange()
        {
        }

        public WordParagraphRange(string text, IRangeFormat format)
        {
            Text = text;
            Format = format;
        }

        public WordParagraphRange(string newAttributeSymbol)
        {
            NewAttributeSymbol = newAttributeSymbol;
        }

        /// <summary>
        /// Compares only Text, using string equality, which is ordinal and case-sensitive: "a" and
        /// "A" differ, and two null texts count as equal. Format and flags are ignored, and a null
        /// p2 throws.
        /// </summary>
        public bool Equal(IWordParagraphRange p2)
        {
            if (Text == p2.Text)           
                return true;
            else
                return false;
        }
    }
}
