/*
 * Runs a regular expression against paragraph text. When the rule sets an alignment, the
 * paragraph's alignment in the editor must match it first; otherwise a match that cannot succeed
 * is returned.
 */
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Text.RegularExpressions;

namespace LegislatorWord.DocTree.Utils
{
    public class RegexSOLMEREN : Regex
    {
        public static Match Match1(string textToParse, string Expression, IParagraphTextInEditor editorRange, Logic.RegularExpression regularExpression)
        {
            string _text1 = textToParse;
            if (regularExpression.Alignment != Paragraph_Alignment.AlignmentType.none)
            {
                Paragraph_Alignment.AlignmentType align = editorRange.AlignmentInEditor;
                try
                {
                    // Centered paragraphs whose left indent exceeds this threshold are treated as
                    // right-aligned. If reading the indent throws, the alignment already read from
                    // the editor is kept.
                    if (align == Paragraph_Alignment.AlignmentType.center && editorRange.LeftIndent > 142.14568f)
                    {
                        align = Paragraph_Alignment.AlignmentType.right;
                    }
                }
                catch
                {

                }
                if (align != regularExpression.Alignment)
                {
                    // "aa" contains no "b", so the caller gets a Match whose Success is false.
                    return Match("aa", "[b]");
                }
            }

            RegexOptions reo;
            
            // IgnorePatternWhitespace ignores unescaped whitespace in the pattern and lets # start
            // a comment, so literal spaces must be escaped. NotIgnoreCase removes only the
            // case-insensitive option.
            reo = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            if (regularExpression.NotIgnoreCase)
            {
                reo = RegexOptions.IgnorePatternWhitespace;
            }

            return Match(_text1, Expression, reo);
        }

        public static Match Match1(string textToParse, string Expression)
        {
            string _text1 = textToParse;
            return Match(_text1, Expression, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
        }
    }
}
