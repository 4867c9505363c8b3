using System;
using System.Collections.Generic;
using System.Linq;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn.Behaviour
{
    using Document = Microsoft.Office.Interop.Word.Document;

    public static partial class Utils
    {
        /// <summary>
        /// The text of a Word paragraph as the tree reads it: the paragraph's range with the
        /// content controls (attribute fields) that lie in it.
        /// </summary>
        public static IParagraphTextInEditor GetParagraphText(Microsoft.Office.Interop.Word.Application application, Document document, int paragraphNr)
        {
            return GetParagraphText(application, document, document.Paragraphs[paragraphNr]);
        }

        public static IParagraphTextInEditor GetParagraphText(Microsoft.Office.Interop.Word.Application application, Document document, Paragraph paragraph)
        {
            var text = new ParagraphTextInEditor(paragraph.Range);
            foreach (ContentControl cc in GetContentControlsOfRange(document, paragraph.Range))
                text.ContentControls.Add(new EditorContentControl(cc));
            return text;
        }
    
        /// <summary>The text with every run of spaces (no-break ones too) as one space, trimmed.</summary>
        private static string Spaces(string text) => System.Text.RegularExpressions.Regex.Replace(text.Replace('\u00A0', ' '), @"\s+", " ").Trim();

        /// <summary>The text with its numbers (arabic and roman) left out.</summary>
        private static string Numberless(string text) => System.Text.RegularExpressions.Regex.Replace(text, @"\b[IVXLCDM]+\b|\d+", "#");

        /// <summary>
        /// Writes a paragraph as its unit wants it: the label (number, symbol) before the text is
        /// replaced by the unit's Value and Value2 in their formats, the text after the text is added
        /// when missing, and with formatting the paragraph gets the unit's alignment, indents,
        /// spacing and font. The text itself, with its notes and fields, stays, and so do the fields the label
        /// names (its ranges with an attribute). onlyChangeTextOfParagraph
        /// writes the label alone; TextToWriteInWord replaces the whole paragraph's text.
        /// </summary>
        private static void SetParagraphText(Microsoft.Office.Interop.Word.Application application, Document document, int paragraphNr, IWordParagraph par,
            Paragraph wordPar, bool withFormatting, bool onlyChangeTextOfParagraph)
        {
            if (par == null || par.DoNothing)
                return;
            Range range = wordPar.Range;
            int start = range.Start;
            if (!par.OnlyFormat)
            {
                if (par.TextToWriteInWord != null)
                {
                    document.Range(start, range.End - 1).Text = par.TextToWriteInWord;
                }
                else
                {
                    string current = (range.Text ?? "").TrimEnd('\r');
                    // the label ends where the text starts; a unit without text is all label
                    int textStart = par.Text == null || par.Text.IsEmptyText || string.IsNullOrEmpty(par.Text.Text) ? current.Length
                        : Math.Min(par.Text.StartRangeOfText > 0 ? par.Text.StartRangeOfText : Math.Max(par.Text.EndRangeOfValue1, par.Text.EndRangeOfValue2), current.Length);
                    var allRanges = (par.Value ?? new List<IWordParagraphRange>()).Concat(par.Value2 ?? new List<IWordParagraphRange>()).Where(r => r != null && r.Text != null).ToList();
                    var labelRanges = allRanges.Where(r => string.IsNullOrEmpty(r.NewAttributeSymbol)).ToList();
                    string label = string.Concat(labelRanges.Select(r => r.Text));
                    // the label stands as it should when it differs only in its spaces; a label with attribute fields
                    // (the act's number, date...) is not typed as text: the fields keep it
                    string full = Spaces(string.Concat(allRanges.Select(r => r.Text)));
                    string head = Spaces(current.Substring(0, textStart));
                    bool same = head == full || textStart == current.Length && full.Length > 0 && Spaces(current).StartsWith(full);
                    // typed over is a label (a few words before the text: "Art. 12.", "§ 3."; a heading that is all
                    // label, as "Rozdział IV", only for its numbers), never the user's text that the unit took for
                    // its label (the act's title lines, the legal basis)
                    bool mayType = !label.Contains("\r") && (head.Length == 0 || Numberless(head) == Numberless(full)
                        || textStart < current.Length && head.Split(' ').Length <= 3);
                    if (!same && mayType && labelRanges.Count == allRanges.Count)
                    {
                        // typed over the old label, so that the cursor stands after the new one
                        application.Selection.SetRange(start, start + textStart);
                        application.Selection.TypeText(label);
                        int position = start;
                        foreach (IWordParagraphRange labelRange in labelRanges)
                        {
                            if (labelRange.Format != null)
                                FormatRange(null, labelRange.Format, position, position + labelRange.Text.Length, document);
                            position += labelRange.Text.Length;
                        }
                    }
                    string after = string.Concat((par.TextAfterText ?? new List<IWordParagraphRange>()).Where(r => r != null).Select(r => r.Text));
                    range = wordPar.Range;
                    current = (range.Text ?? "").TrimEnd('\r');
                    // only the closing marks (full stop, semicolon, colon...): the grammar's after-text of some units is
                    // the tree's preview of the text (its first characters, "[pusta linia]" for none), not for the page.
                    // They take the place of the marks the unit's text ends with (a fixed punctuation error).
                    if (after.Length > 0 && !after.Any(char.IsLetterOrDigit))
                    {
                        string body = (par.Text?.Text ?? "").TrimEnd();
                        int at = body.Length > 0 ? current.LastIndexOf(body, StringComparison.Ordinal) : -1;
                        string tail = at >= 0 ? current.Substring(at + body.Length) : null;
                        if (tail != null && tail.All(c => char.IsPunctuation(c) || char.IsWhiteSpace(c)))
                        {
                            if (tail.Trim() != after.Trim())
                                document.Range(range.Start + at + body.Length, range.End - 1).Text = after;
                        }
                        else if (!current.EndsWith(after))
                            document.Range(range.End - 1, range.End - 1).InsertAfter(after);
                    }
                }
            }
            if (!withFormatting || onlyChangeTextOfParagraph)
                return;
            range = wordPar.Range;
            string fontName = par.FontName ?? range.Font.Name;
            float fontSize = par.FontSize > 0 ? par.FontSize : range.Font.Size;
            SetParagraphAlignment(par.Alignment, wordPar);
            if (par.LeftIndent != null)
                SetIndent(false, par.LeftIndent, range, fontSize, fontName);
            if (par.FirstLineIndent != null)
                SetIndent(true, par.FirstLineIndent, range, fontSize, fontName);
            SetParagraphSpacing(application, par, wordPar, fontSize);
            if (!par.NotChangeFont)
                SetParagraphFont(par.FontName, par.FontSize, wordPar);
            if (par.FormatOfParagraph != null)
                FormatRange(wordPar.Range, par.FormatOfParagraph);
            if (par.Text != null && par.Text.FormatOfText != null)
            {
                range = wordPar.Range;
                int textStart = range.Start + Math.Min(par.Text.StartRangeOfText, range.End - 1 - range.Start);
                if (range.End - 1 > textStart)
                    FormatRange(null, par.Text.FormatOfText, textStart, range.End - 1, document);
            }
        }
    }
}
