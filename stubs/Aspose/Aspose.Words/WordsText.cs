// Stand-in for Aspose.Words (stubs/Aspose): the text formats. HTML and RTF are written plainly from the
// tree (paragraphs, runs with their font, tables); RTF is read for its paragraphs, runs, fonts, bold,
// italic, underline, size and alignment, and table cells come in as paragraphs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using WTables = Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Writes a document as HTML or RTF and reads RTF back. Unlike Aspose.Words, the writers keep
    /// only paragraphs, runs and tables. The reader drops colours, highlights, lists, headers and
    /// footers and turns each table cell into a plain paragraph, so tables do not survive an RTF
    /// round trip.
    /// </summary>
    internal static class WordsText
    {
        public static string Html(Document doc, Encoding encoding)
        {
            var html = new StringBuilder();
            html.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=").Append(encoding.WebName).Append("\" /></head><body>");
            var labels = new WordsPdf.ListLabels();
            foreach (var section in doc.Children.OfType<Section>())
                HtmlBlocks(html, section.Body, labels);
            return html.Append("</body></html>").ToString();
        }

        private static void HtmlBlocks(StringBuilder html, CompositeNode story, WordsPdf.ListLabels labels)
        {
            foreach (var node in story.Children)
            {
                if (node is Paragraph paragraph)
                {
                    var f = paragraph.ParagraphFormat;
                    html.AppendFormat(CultureInfo.InvariantCulture, "<p style=\"margin:{0}pt 0 {1}pt {2}pt;text-indent:{3}pt;text-align:{4}\">",
                        f.SpaceBefore, f.SpaceAfter, f.LeftIndent, f.FirstLineIndent, f.Alignment.ToString().ToLowerInvariant());
                    string label = labels.Next(paragraph);
                    if (label != null)
                        html.Append(WebUtility.HtmlEncode(label + " "));
                    foreach (var run in paragraph.Children.OfType<Run>())
                    {
                        var font = run.Font;
                        html.AppendFormat(CultureInfo.InvariantCulture, "<span style=\"font-family:'{0}';font-size:{1}pt{2}{3}{4}{5}{6}\">", font.Name, font.Size,
                            font.Bold ? ";font-weight:bold" : "", font.Italic ? ";font-style:italic" : "", font.Underline != Underline.None ? ";text-decoration:underline" : "",
                            font.Color.IsEmpty ? "" : ";color:#" + (font.Color.ToArgb() & 0xFFFFFF).ToString("x6"),
                            font.HighlightColor.IsEmpty ? "" : ";background-color:#" + (font.HighlightColor.ToArgb() & 0xFFFFFF).ToString("x6"));
                        html.Append(WebUtility.HtmlEncode(run.Text).Replace("\v", "<br />").Replace("\t", "&#9;")).Append("</span>");
                    }
                    html.Append("</p>");
                }
                else if (node is WTables.Table table)
                {
                    // Every table gets a border attribute of 1 whatever its own borders, where
                    // Aspose.Words writes the table's and cells' own border styles.
                    html.Append("<table border=\"1\" cellspacing=\"0\" style=\"border-collapse:collapse\">");
                    foreach (var row in table.Children.OfType<WTables.Row>())
                    {
                        html.Append("<tr>");
                        foreach (var cell in row.Children.OfType<WTables.Cell>())
                        {
                            html.Append("<td>");
                            HtmlBlocks(html, cell, labels);
                            html.Append("</td>");
                        }
                        html.Append("</tr>");
                    }
                    html.Append("</table>");
                }
            }
        }

        public static string Rtf(Document doc)
        {
            var fonts = new List<string>();
            var colors = new List<int>();
            var body = new StringBuilder();
            var labels = new WordsPdf.ListLabels();
            foreach (var section in doc.Children.OfType<Section>())
            {
                var setup = section.PageSetup;
                body.AppendFormat(CultureInfo.InvariantCulture, "\\sectd\\pgwsxn{0}\\pghsxn{1}\\margtsxn{2}\\margbsxn{3}\\marglsxn{4}\\margrsxn{5}",
                    Twips(setup.PageWidth), Twips(setup.PageHeight), Twips(setup.TopMargin), Twips(setup.BottomMargin), Twips(setup.LeftMargin), Twips(setup.RightMargin));
                RtfBlocks(body, section.Body, fonts, colors, labels, false);
                body.Append("\\sect");
            }
            var rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
                rtf.Append("{\\f").Append(i).Append(' ').Append(Escape(fonts[i])).Append(";}");
            rtf.Append("}{\\colortbl;");
            foreach (var c in colors)
                rtf.AppendFormat("\\red{0}\\green{1}\\blue{2};", (c >> 16) & 255, (c >> 8) & 255, c & 255);
            return rtf.Append('}').Append(body).Append('}').ToString();
        }

        private static void RtfBlocks(StringBuilder rtf, CompositeNode story, List<string> fonts, List<int> colors, WordsPdf.ListLabels labels, bool inTable)
        {
            foreach (var node in story.Children)
            {
                if (node is Paragraph paragraph)
                {
                    var f = paragraph.ParagraphFormat;
                    rtf.Append("\\pard").Append(inTable ? "\\intbl" : "").Append(f.Alignment == ParagraphAlignment.Center ? "\\qc" : f.Alignment == ParagraphAlignment.Right ? "\\qr"
                        : f.Alignment == ParagraphAlignment.Justify ? "\\qj" : "\\ql");
                    rtf.AppendFormat("\\li{0}\\fi{1}\\sb{2}\\sa{3} ", Twips(f.LeftIndent), Twips(f.FirstLineIndent), Twips(f.SpaceBefore), Twips(f.SpaceAfter));
                    string label = labels.Next(paragraph);
                    if (label != null)
                        rtf.Append(Escape(label)).Append("\\tab ");
                    foreach (var run in paragraph.Children.OfType<Run>())
                    {
                        var font = run.Font;
                        if (!fonts.Contains(font.Name))
                            fonts.Add(font.Name);
                        int color = font.Color.IsEmpty ? 0 : font.Color.ToArgb() & 0xFFFFFF;
                        if (!font.Color.IsEmpty && !colors.Contains(color))
                            colors.Add(color);
                        // Highlight colour is not written to RTF here, though Aspose.Words keeps
                        // it.
                        rtf.AppendFormat("{{\\f{0}\\fs{1}{2}{3}{4}{5} ", fonts.IndexOf(font.Name), (int)Math.Round(font.Size * 2), font.Bold ? "\\b" : "", font.Italic ? "\\i" : "",
                            font.Underline != Underline.None ? "\\ul" : "", font.Color.IsEmpty ? "" : "\\cf" + (colors.IndexOf(color) + 1));
                        rtf.Append(Escape(run.Text)).Append('}');
                    }
                    rtf.Append(inTable && node == story.Children.Last() ? "" : "\\par").Append("\r\n");
                }
                else if (node is WTables.Table table)
                {
                    foreach (var row in table.Children.OfType<WTables.Row>())
                    {
                        rtf.Append("\\trowd");
                        int right = 0;
                        foreach (var cell in row.Children.OfType<WTables.Cell>())
                        {
                            var preferred = cell.CellFormat.PreferredWidth;
                            right += Twips(preferred.Value > 0 && !preferred.IsPercent ? preferred.Value : cell.CellFormat.Width > 0 ? cell.CellFormat.Width : 100);
                            // Every cell is written with single borders on all four sides, whereas
                            // Aspose.Words keeps each cell's own borders. A percent width falls
                            // back to the cell's Width, or to 100 points (2000 twips) when that is
                            // 0.
                            rtf.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(right);
                        }
                        foreach (var cell in row.Children.OfType<WTables.Cell>())
                        {
                            RtfBlocks(rtf, cell, fonts, colors, labels, true);
                            rtf.Append("\\cell ");
                        }
                        rtf.Append("\\row\r\n");
                    }
                }
            }
        }

        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}')
                    escaped.Append('\\').Append(c);
                else if (c == '\v' || c == '\n')
                    escaped.Append("\\line ");
                else if (c == '\t')
                    escaped.Append("\\tab ");
                else if (c > 127)
                    escaped.Append("\\u").Append((short)c).Append('?');
                else if (c >= 32)
                    escaped.Append(c);
            }
            return escaped.ToString();
        }

        private static int Twips(double points) => (int)Math.Round(points * 20);

        private sealed class RtfState
        {
            public bool Bold, Italic, Underline, Skip;
            public double Size = 12;
            public int Font = -1, SkipAfterUnicode = 1;
            public RtfState Copy() => (RtfState)MemberwiseClone();
        }

        /// <summary>
        /// Groups starting with these words are skipped whole, so headers, footers, footnotes,
        /// pictures and list tables that Aspose.Words loads are dropped when reading.
        /// </summary>
        private static readonly HashSet<string> SkippedGroups = new HashSet<string>
        {
            "colortbl", "stylesheet", "info", "pict", "object", "header", "footer", "headerl", "headerr", "footerl", "footerr", "listtable",
            "listoverridetable", "rsidtbl", "generator", "themedata", "colorschememapping", "datastore", "latentstyles", "xmlnstbl", "mmathPr", "fldinst", "footnote"
        };

        /// <summary>Reads RTF into the document's first section: one paragraph per \par (and per table cell).</summary>
        public static void ReadRtf(Document doc, string rtf)
        {
            // Section words such as \sect and \pgwsxn are ignored, so all text lands in one
            // section that keeps its existing page setup, where Aspose.Words keeps the RTF's own
            // sections.
            var section = doc.FirstSection ?? doc.AddSection();
            var body = section.Body;
            body.Children.Clear();
            var fontNames = new Dictionary<int, string>();
            var codePage = Encoding.GetEncoding(1252);
            var state = new RtfState();
            var stack = new Stack<RtfState>();
            var paragraph = new Paragraph(doc);
            var text = new StringBuilder();
            var bytes = new List<byte>();
            bool inFontTable = false;
            int fontTableDepth = 0, currentFontEntry = -1;
            var fontName = new StringBuilder();

            void FlushBytes()
            {
                if (bytes.Count > 0)
                    text.Append(codePage.GetString(bytes.ToArray()));
                bytes.Clear();
            }
            void FlushText()
            {
                FlushBytes();
                if (text.Length == 0)
                    return;
                if (inFontTable)
                {
                    fontName.Append(text);
                    text.Clear();
                    return;
                }
                var run = new Run(doc) { Text = text.ToString() };
                run.Font.Bold = state.Bold;
                run.Font.Italic = state.Italic;
                run.Font.Underline = state.Underline ? Underline.Single : Underline.None;
                run.Font.Size = state.Size;
                if (fontNames.TryGetValue(state.Font, out string name))
                    run.Font.Name = name;
                paragraph.Add(run);
                text.Clear();
            }
            void StoreFont()
            {
                if (currentFontEntry >= 0 && fontName.Length > 0)
                    fontNames[currentFontEntry] = fontName.ToString().Trim().TrimEnd(';').Trim();
                fontName.Clear();
                currentFontEntry = -1;
            }
            void EndParagraph()
            {
                FlushText();
                body.Add(paragraph);
                var next = new Paragraph(doc);
                next.ParagraphFormat.CopyFrom(paragraph.ParagraphFormat);
                paragraph = next;
            }

            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    FlushText();
                    stack.Push(state.Copy());
                }
                else if (c == '}')
                {
                    FlushText();
                    if (inFontTable && stack.Count <= fontTableDepth + 1)
                        StoreFont();
                    if (inFontTable && stack.Count == fontTableDepth)
                        inFontTable = false;
                    if (stack.Count > 0)
                        state = stack.Pop();
                }
                else if (c == '\\' && i + 1 < rtf.Length)
                {
                    char n = rtf[i + 1];
                    if (n == '\\' || n == '{' || n == '}')
                    {
                        if (!state.Skip)
                        {
                            FlushBytes();
                            text.Append(n);
                        }
                        i++;
                    }
                    else if (n == '\'' && i + 3 < rtf.Length)
                    {
                        if (!state.Skip && byte.TryParse(rtf.Substring(i + 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte b))
                            bytes.Add(b);
                        i += 3;
                    }
                    else if (n == '*')
                    {
                        state.Skip = true;
                        i++;
                    }
                    else if (char.IsLetter(n))
                    {
                        int start = i + 1, end = start;
                        while (end < rtf.Length && char.IsLetter(rtf[end]))
                            end++;
                        string word = rtf.Substring(start, end - start);
                        int numberStart = end;
                        if (end < rtf.Length && (rtf[end] == '-' || char.IsDigit(rtf[end])))
                            end++;
                        while (end < rtf.Length && char.IsDigit(rtf[end]))
                            end++;
                        int? parameter = end > numberStart ? int.Parse(rtf.Substring(numberStart, end - numberStart), CultureInfo.InvariantCulture) : (int?)null;
                        if (end < rtf.Length && rtf[end] == ' ')
                            end++;
                        i = end - 1;
                        if (word == "fonttbl")
                        {
                            inFontTable = true;
                            fontTableDepth = stack.Count;
                            continue;
                        }
                        if (SkippedGroups.Contains(word))
                            state.Skip = true;
                        if (state.Skip)
                            continue;
                        if (word != "u")
                            FlushBytes();
                        // Control words not listed here (colour, highlight, list and style words,
                        // for example) are ignored, whereas Aspose.Words applies them.
                        switch (word)
                        {
                            case "ansicpg":
                                try { codePage = Encoding.GetEncoding(parameter ?? 1252); } catch (Exception) { }
                                break;
                            case "f":
                                FlushText();
                                if (inFontTable)
                                {
                                    StoreFont();
                                    currentFontEntry = parameter ?? 0;
                                }
                                else
                                    state.Font = parameter ?? 0;
                                break;
                            case "par":
                            case "cell":
                            case "row":
                                // Aspose.Words rebuilds a table from \trowd ... \row. Here \cell
                                // and \par only close a paragraph, and \row closes one only if
                                // text is pending, so a two-cell row becomes two body paragraphs
                                // and no empty third.
                                if (word != "row" || text.Length > 0 || paragraph.Children.Count > 0)
                                    EndParagraph();
                                break;
                            case "line":
                                text.Append('\v');
                                break;
                            case "tab":
                                text.Append('\t');
                                break;
                            case "b":
                            case "i":
                            case "ul":
                            case "ulnone":
                            case "fs":
                            case "plain":
                                FlushText();
                                if (word == "b")
                                    state.Bold = parameter != 0;
                                else if (word == "i")
                                    state.Italic = parameter != 0;
                                else if (word == "ul")
                                    state.Underline = parameter != 0;
                                else if (word == "ulnone")
                                    state.Underline = false;
                                else if (word == "fs")
                                    state.Size = (parameter ?? 24) / 2.0;
                                else
                                {
                                    state.Bold = state.Italic = state.Underline = false;
                                    state.Size = 12;
                                }
                                break;
                            case "pard":
                                paragraph.ParagraphFormat.ClearFormatting();
                                break;
                            case "ql":
                                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                                break;
                            case "qc":
                                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                                break;
                            case "qr":
                                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                                break;
                            case "qj":
                                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                                break;
                            case "li":
                                paragraph.ParagraphFormat.LeftIndent = (parameter ?? 0) / 20.0;
                                break;
                            case "fi":
                                paragraph.ParagraphFormat.FirstLineIndent = (parameter ?? 0) / 20.0;
                                break;
                            case "sb":
                                paragraph.ParagraphFormat.SpaceBefore = (parameter ?? 0) / 20.0;
                                break;
                            case "sa":
                                paragraph.ParagraphFormat.SpaceAfter = (parameter ?? 0) / 20.0;
                                break;
                            case "uc":
                                state.SkipAfterUnicode = parameter ?? 1;
                                break;
                            case "u":
                                FlushBytes();
                                text.Append((char)((parameter ?? 0) < 0 ? parameter.Value + 65536 : parameter ?? 0));
                                for (int skip = 0; skip < state.SkipAfterUnicode && i + 1 < rtf.Length; skip++)
                                    i += rtf[i + 1] == '\\' && i + 2 < rtf.Length && rtf[i + 2] == '\'' ? 4 : 1;
                                break;
                        }
                    }
                    else
                        i++;
                }
                else if (c != '\r' && c != '\n' && !state.Skip)
                {
                    FlushBytes();
                    text.Append(c);
                }
            }
            FlushText();
            if (paragraph.Children.Count > 0 || body.Children.Count == 0)
                body.Add(paragraph);
        }
    }
}
