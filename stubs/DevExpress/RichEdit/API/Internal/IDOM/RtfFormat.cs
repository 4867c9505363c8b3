// Stand-in for DevExpress XtraRichEdit's RTF import and export: text, character and paragraph formatting,
// hyperlink fields and bookmarks. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Internal.IDOM
{
    internal static class RtfFormat
    {
        #region writing

        /// <summary>
        /// Output is limited to the first section's page size, margins and orientation, plain
        /// character runs, paragraph alignment, indents and spacing, hyperlink fields and
        /// bookmarks. It writes no stylesheet, tables, pictures, lists or further sections, all of
        /// which DevExpress's RTF export does write.
        /// </summary>
        public static string Write(DocumentModel model)
        {
            var pieceTable = model.MainPieceTable;
            var fonts = new List<string> { model.DefaultCharacterFormatting.FontName };
            var colors = new List<int>();
            foreach (var format in pieceTable.chars.Distinct())
            {
                if (!fonts.Contains(format.FontName)) fonts.Add(format.FontName);
                foreach (var color in new[] { format.ForeColor, format.BackColor, format.UnderlineColor })
                    if (!color.IsEmpty && !colors.Contains(color.ToArgb())) colors.Add(color.ToArgb());
            }
            var rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1250\deff0\uc1{\fonttbl");
            for (int i = 0; i < fonts.Count; i++) rtf.Append(@"{\f").Append(i).Append(@"\fnil ").Append(Escape(fonts[i])).Append(";}");
            rtf.Append(@"}{\colortbl ;");
            foreach (var argb in colors)
            {
                var c = Color.FromArgb(argb);
                rtf.Append(@"\red").Append(c.R).Append(@"\green").Append(c.G).Append(@"\blue").Append(c.B).Append(';');
            }
            rtf.Append("}\r\n");
            var section = model.Sections[0];
            rtf.Append(@"\paperw").Append(Twips(section.Landscape ? section.PageHeight : section.PageWidth))
               .Append(@"\paperh").Append(Twips(section.Landscape ? section.PageWidth : section.PageHeight))
               .Append(@"\margl").Append(Twips(section.MarginLeft)).Append(@"\margr").Append(Twips(section.MarginRight))
               .Append(@"\margt").Append(Twips(section.MarginTop)).Append(@"\margb").Append(Twips(section.MarginBottom));
            if (section.Landscape) rtf.Append(@"\landscape");
            rtf.Append("\r\n");
            for (int i = 0; i < pieceTable.ParagraphCount; i++)
            {
                pieceTable.GetParagraphBounds(i, out int start, out int length);
                bool hasMark = length > 0 && pieceTable.text[start + length - 1] == '\r';
                int end = start + length - (hasMark ? 1 : 0);
                rtf.Append(@"\pard\plain").Append(ParagraphControls(pieceTable.paragraphs[i]));
                var cuts = StoryWalker.Cuts(pieceTable, start, end);
                for (int c = 0; c < cuts.Count; c++)
                {
                    int at = cuts[c];
                    foreach (var anchor in pieceTable.anchors.Where(a => a.EndPosition == at && a.StartPosition < at))
                    {
                        if (anchor is HyperlinkAnchor) rtf.Append("}}");
                        if (anchor is BookmarkAnchor closed) rtf.Append(@"{\*\bkmkend ").Append(Escape(closed.Name)).Append('}');
                    }
                    foreach (var anchor in pieceTable.anchors.Where(a => a.StartPosition == at))
                    {
                        if (anchor is BookmarkAnchor bookmark)
                        {
                            rtf.Append(@"{\*\bkmkstart ").Append(Escape(bookmark.Name)).Append('}');
                            if (anchor.Length == 0) rtf.Append(@"{\*\bkmkend ").Append(Escape(bookmark.Name)).Append('}');
                        }
                        if (anchor is HyperlinkAnchor link && anchor.Length > 0)
                            rtf.Append(@"{\field{\*\fldinst HYPERLINK """).Append(Escape(link.NavigateUri ?? string.Empty)).Append(@"""}{\fldrslt ");
                    }
                    if (c == cuts.Count - 1) break;
                    foreach (var run in StoryWalker.Runs(pieceTable, at, cuts[c + 1]))
                        rtf.Append('{').Append(CharacterControls(run.Format, fonts, colors)).Append(' ').Append(Escape(pieceTable.GetText(run.Start, run.Length))).Append('}');
                }
                if (hasMark) rtf.Append(@"\par").Append("\r\n");
            }
            rtf.Append('}');
            return rtf.ToString();
        }

        private static int Twips(float points) => (int)Math.Round(points * 20);

        private static string ParagraphControls(ParagraphFormatting p)
        {
            var s = new StringBuilder();
            s.Append(p.Alignment == ParagraphAlignment.Center ? @"\qc" : p.Alignment == ParagraphAlignment.Right ? @"\qr" : p.Alignment == ParagraphAlignment.Justify ? @"\qj" : @"\ql");
            if (p.LeftIndent != 0) s.Append(@"\li").Append(Twips(p.LeftIndent));
            if (p.RightIndent != 0) s.Append(@"\ri").Append(Twips(p.RightIndent));
            if (p.FirstLineIndent != 0) s.Append(@"\fi").Append(Twips(p.FirstLineIndent));
            if (p.SpacingBefore != 0) s.Append(@"\sb").Append(Twips(p.SpacingBefore));
            if (p.SpacingAfter != 0) s.Append(@"\sa").Append(Twips(p.SpacingAfter));
            return s.ToString();
        }

        private static string CharacterControls(CharacterFormatting f, List<string> fonts, List<int> colors)
        {
            var s = new StringBuilder();
            s.Append(@"\f").Append(fonts.IndexOf(f.FontName)).Append(@"\fs").Append((int)Math.Round(f.FontSize * 2));
            if (f.Bold) s.Append(@"\b");
            if (f.Italic) s.Append(@"\i");
            if (f.AllCaps) s.Append(@"\caps");
            if (f.Hidden) s.Append(@"\v");
            if (f.Superscript) s.Append(@"\super");
            if (f.Subscript) s.Append(@"\sub");
            if (f.Underline != UnderlineType.None) s.Append(f.Underline == UnderlineType.Double ? @"\uldb" : f.Underline == UnderlineType.Dotted ? @"\uld" : f.Underline == UnderlineType.Dashed ? @"\uldash" : f.Underline == UnderlineType.Wave ? @"\ulwave" : @"\ul");
            if (f.Strikeout != StrikeoutType.None) s.Append(f.Strikeout == StrikeoutType.Double ? @"\striked1" : @"\strike");
            if (!f.ForeColor.IsEmpty) s.Append(@"\cf").Append(colors.IndexOf(f.ForeColor.ToArgb()) + 1);
            if (!f.BackColor.IsEmpty) s.Append(@"\chcbpat").Append(colors.IndexOf(f.BackColor.ToArgb()) + 1);
            if (!f.UnderlineColor.IsEmpty) s.Append(@"\ulc").Append(colors.IndexOf(f.UnderlineColor.ToArgb()) + 1);
            return s.ToString();
        }

        private static string Escape(string text)
        {
            var s = new StringBuilder();
            foreach (char ch in text)
            {
                switch (ch)
                {
                    case '\\': s.Append(@"\\"); break;
                    case '{': s.Append(@"\{"); break;
                    case '}': s.Append(@"\}"); break;
                    case '\t': s.Append(@"\tab "); break;
                    case '\v': s.Append(@"\line "); break;
                    case '\u00A0': s.Append(@"\~"); break;
                    default:
                        if (ch < 128) s.Append(ch);
                        else s.Append(@"\u").Append((short)ch).Append('?');
                        break;
                }
            }
            return s.ToString();
        }

        #endregion

        #region reading

        private class State
        {
            public CharacterFormatting Format;
            public string Destination;
            public bool Skip;
            public int SkipChars = 1;
            public State Clone() => (State)MemberwiseClone();
        }

        /// <summary>
        /// Content in these groups is dropped on import, so headers, footers, pictures, embedded
        /// objects and list definitions are lost. DevExpress's RTF importer reads headers, footers,
        /// pictures and numbered lists into the document.
        /// </summary>
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "stylesheet", "info", "pict", "object", "header", "footer", "headerl", "headerr", "headerf", "footerl", "footerr", "footerf",
            "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "themedata", "colorschememapping", "latentstyles",
            "datastore", "mmathPr", "pgdsctbl", "revtbl", "footnote", "annotation", "atnid", "atnauthor", "atndate", "filetbl", "shp", "nonshppict",
        };

        /// <summary>
        /// The reader has no case for table or section control words. Tables are therefore not
        /// rebuilt, and page settings from every section land on the first one. DevExpress's
        /// importer builds tables and keeps separate sections.
        /// </summary>
        public static DocumentModel Read(string rtf)
        {
            var builder = new ModelBuilder();
            var fonts = new Dictionary<int, string>();
            var colors = new List<Color>();
            var stack = new Stack<State>();
            var state = new State { Format = CharacterFormatting.Default };
            var paragraph = ParagraphFormatting.Default;
            var section = builder.Model.Sections[0];
            var bookmarks = new Dictionary<string, int>();
            var fieldResults = new Stack<(int Start, string Instruction)>();
            string fieldInstruction = null;
            var destinationText = new StringBuilder();
            int currentFont = 0, red = 0, green = 0, blue = 0, defaultFont = 0, pendingSkip = 0;
            bool colorSeen = false;
            Encoding codePage = Encoding.GetEncoding(1252);
            var bytes = new List<byte>();
            var groupKinds = new Stack<string>();

            void FlushBytes()
            {
                if (bytes.Count == 0) return;
                string decoded = codePage.GetString(bytes.ToArray());
                bytes.Clear();
                Text(decoded);
            }

            void Text(string text)
            {
                if (state.Skip) return;
                switch (state.Destination)
                {
                    case "fonttbl":
                    case "colortbl":
                    case "fldinst":
                    case "bkmkstart":
                    case "bkmkend":
                        destinationText.Append(text);
                        if (state.Destination == "fonttbl" && text.Contains(";"))
                        {
                            fonts[currentFont] = destinationText.ToString().Split(';')[0].Trim();
                            destinationText.Clear();
                        }
                        if (state.Destination == "colortbl")
                            foreach (char ch in text.Where(ch => ch == ';'))
                            {
                                colors.Add(colorSeen ? Color.FromArgb(red, green, blue) : Color.Empty);
                                red = green = blue = 0;
                                colorSeen = false;
                                destinationText.Clear();
                            }
                        break;
                    default:
                        builder.Append(text, state.Format);
                        break;
                }
            }

            int i = 0;
            while (i < rtf.Length)
            {
                char ch = rtf[i];
                if (ch == '{')
                {
                    FlushBytes();
                    stack.Push(state);
                    state = state.Clone();
                    groupKinds.Push(null);
                    i++;
                }
                else if (ch == '}')
                {
                    FlushBytes();
                    string kind = groupKinds.Count > 0 ? groupKinds.Pop() : null;
                    if (kind == "fldinst") fieldInstruction = destinationText.ToString();
                    if (kind == "fldrslt" && fieldResults.Count > 0)
                    {
                        var field = fieldResults.Pop();
                        string uri = HyperlinkTarget(field.Instruction, out string anchorName);
                        if (uri != null || anchorName != null)
                            builder.AddAnchor(new HyperlinkAnchor { StartPosition = field.Start, Length = builder.Position - field.Start, NavigateUri = uri, Anchor = anchorName });
                    }
                    if (kind == "bkmkstart") bookmarks[destinationText.ToString().Trim()] = builder.Position;
                    if (kind == "bkmkend")
                    {
                        string name = destinationText.ToString().Trim();
                        if (bookmarks.TryGetValue(name, out int start))
                            builder.AddAnchor(new BookmarkAnchor { StartPosition = start, Length = builder.Position - start, Name = name });
                    }
                    if (kind == "fldinst" || kind == "bkmkstart" || kind == "bkmkend" || kind == "fonttbl" || kind == "colortbl") destinationText.Clear();
                    if (stack.Count > 0) state = stack.Pop();
                    i++;
                }
                else if (ch == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char next = rtf[i];
                    if (char.IsLetter(next))
                    {
                        int wordStart = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                        string word = rtf.Substring(wordStart, i - wordStart);
                        int numberStart = i;
                        if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                        bool hasNumber = i > numberStart;
                        int number = hasNumber ? int.Parse(rtf.Substring(numberStart, i - numberStart), CultureInfo.InvariantCulture) : 0;
                        if (i < rtf.Length && rtf[i] == ' ') i++;
                        if (word != "u") FlushBytes();

                        bool starred = Before(rtf, wordStart - 1, @"\*");
                        bool first = groupKinds.Count > 0 && groupKinds.Peek() == null && (Before(rtf, wordStart - 1, "{") || starred && Before(rtf, wordStart - 3, "{"));
                        if (first)
                        {
                            groupKinds.Pop();
                            groupKinds.Push(word);
                            if (word == "fonttbl" || word == "colortbl" || word == "fldinst" || word == "bkmkstart" || word == "bkmkend") { state.Destination = word; destinationText.Clear(); }
                            else if (word == "fldrslt")
                            {
                                state.Destination = null;
                                fieldResults.Push((builder.Position, fieldInstruction));
                            }
                            else if (SkippedDestinations.Contains(word) || starred) state.Skip = true;
                        }
                        if (state.Skip) continue;
                        ApplyWord(word, hasNumber, number);
                    }
                    else
                    {
                        i++;
                        switch (next)
                        {
                            case '\'':
                                if (i + 2 <= rtf.Length && byte.TryParse(rtf.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte b))
                                {
                                    if (state.SkipChars > 0 && pendingSkip > 0) pendingSkip--;
                                    else bytes.Add(b);
                                }
                                i += 2;
                                break;
                            case '~': FlushBytes(); Text("\u00A0"); break;
                            case '_': FlushBytes(); Text("\u2011"); break;
                            case '-': break;
                            case '*': break;
                            case '\r': case '\n': FlushBytes(); if (!state.Skip && state.Destination == null) EndParagraph(); break;
                            default: FlushBytes(); Text(next.ToString()); break;
                        }
                    }
                }
                else
                {
                    if (ch != '\r' && ch != '\n')
                    {
                        if (pendingSkip > 0) pendingSkip--;
                        else { FlushBytes(); Text(ch.ToString()); }
                    }
                    i++;
                }
            }
            FlushBytes();
            return builder.Finish(paragraph);

            void EndParagraph() => builder.EndParagraph(paragraph, state.Format);

            void ApplyWord(string word, bool hasNumber, int number)
            {
                bool on = !hasNumber || number != 0;
                switch (word)
                {
                    case "ansicpg": try { codePage = Encoding.GetEncoding(number); } catch (Exception) { } break;
                    case "deff": defaultFont = number; break;
                    case "uc": state.SkipChars = number; break;
                    case "u":
                        FlushBytes();
                        Text(((char)(number < 0 ? number + 65536 : number)).ToString());
                        pendingSkip = state.SkipChars;
                        break;
                    case "red": red = number; colorSeen = true; break;
                    case "green": green = number; colorSeen = true; break;
                    case "blue": blue = number; colorSeen = true; break;
                    case "f":
                        if (state.Destination == "fonttbl") currentFont = number;
                        else { var name = fonts.TryGetValue(number, out string n) ? n : null; if (name != null) state.Format = state.Format.Change(f => f.FontName = name); }
                        break;
                    case "plain":
                        var fontName = fonts.TryGetValue(defaultFont, out string dn) ? dn : CharacterFormatting.Default.FontName;
                        state.Format = CharacterFormatting.Default.Change(f => f.FontName = fontName);
                        break;
                    case "fs": state.Format = state.Format.Change(f => f.FontSize = number / 2f); break;
                    case "b": state.Format = state.Format.Change(f => f.Bold = on); break;
                    case "i": state.Format = state.Format.Change(f => f.Italic = on); break;
                    case "caps": state.Format = state.Format.Change(f => f.AllCaps = on); break;
                    case "v": state.Format = state.Format.Change(f => f.Hidden = on); break;
                    case "super": state.Format = state.Format.Change(f => { f.Superscript = true; f.Subscript = false; }); break;
                    case "sub": state.Format = state.Format.Change(f => { f.Subscript = true; f.Superscript = false; }); break;
                    case "nosupersub": state.Format = state.Format.Change(f => f.Subscript = f.Superscript = false); break;
                    case "ul": case "ulw": case "ulth": state.Format = state.Format.Change(f => f.Underline = on ? UnderlineType.Single : UnderlineType.None); break;
                    case "uldb": state.Format = state.Format.Change(f => f.Underline = UnderlineType.Double); break;
                    case "uld": state.Format = state.Format.Change(f => f.Underline = UnderlineType.Dotted); break;
                    case "uldash": state.Format = state.Format.Change(f => f.Underline = UnderlineType.Dashed); break;
                    case "ulwave": state.Format = state.Format.Change(f => f.Underline = UnderlineType.Wave); break;
                    case "ulnone": state.Format = state.Format.Change(f => f.Underline = UnderlineType.None); break;
                    case "strike": state.Format = state.Format.Change(f => f.Strikeout = on ? StrikeoutType.Single : StrikeoutType.None); break;
                    case "striked": state.Format = state.Format.Change(f => f.Strikeout = on ? StrikeoutType.Double : StrikeoutType.None); break;
                    case "cf": state.Format = state.Format.Change(f => f.ForeColor = ColorAt(number)); break;
                    case "ulc": state.Format = state.Format.Change(f => f.UnderlineColor = ColorAt(number)); break;
                    case "cb": case "chcbpat": case "highlight": state.Format = state.Format.Change(f => f.BackColor = ColorAt(number)); break;
                    case "pard": paragraph = ParagraphFormatting.Default; break;
                    case "ql": paragraph = paragraph.Change(p => p.Alignment = ParagraphAlignment.Left); break;
                    case "qc": paragraph = paragraph.Change(p => p.Alignment = ParagraphAlignment.Center); break;
                    case "qr": paragraph = paragraph.Change(p => p.Alignment = ParagraphAlignment.Right); break;
                    case "qj": paragraph = paragraph.Change(p => p.Alignment = ParagraphAlignment.Justify); break;
                    case "li": paragraph = paragraph.Change(p => p.LeftIndent = number / 20f); break;
                    case "ri": paragraph = paragraph.Change(p => p.RightIndent = number / 20f); break;
                    case "fi": paragraph = paragraph.Change(p => p.FirstLineIndent = number / 20f); break;
                    case "sb": paragraph = paragraph.Change(p => p.SpacingBefore = number / 20f); break;
                    case "sa": paragraph = paragraph.Change(p => p.SpacingAfter = number / 20f); break;
                    case "par": EndParagraph(); break;
                    case "line": Text("\v"); break;
                    case "tab": Text("\t"); break;
                    case "emdash": Text("\u2014"); break;
                    case "endash": Text("\u2013"); break;
                    case "bullet": Text("\u2022"); break;
                    case "lquote": Text("\u2018"); break;
                    case "rquote": Text("\u2019"); break;
                    case "ldblquote": Text("\u201C"); break;
                    case "rdblquote": Text("\u201D"); break;
                    case "paperw": section.PageWidth = number / 20f; section.PaperKind = System.Drawing.Printing.PaperKind.Custom; break;
                    case "paperh": section.PageHeight = number / 20f; section.PaperKind = System.Drawing.Printing.PaperKind.Custom; break;
                    case "margl": section.MarginLeft = number / 20f; break;
                    case "margr": section.MarginRight = number / 20f; break;
                    case "margt": section.MarginTop = number / 20f; break;
                    case "margb": section.MarginBottom = number / 20f; break;
                    case "landscape": section.Landscape = true; break;
                }
            }

            Color ColorAt(int index) => index > 0 && index < colors.Count ? colors[index] : Color.Empty;
        }

        /// <summary>Whether the text just before a position is the given one.</summary>
        private static bool Before(string text, int position, string expected) =>
            position >= expected.Length && string.CompareOrdinal(text, position - expected.Length, expected, 0, expected.Length) == 0;

        /// <summary>The target of a HYPERLINK field instruction: its address, or with \l the bookmark it points at.</summary>
        internal static string HyperlinkTarget(string instruction, out string anchor)
        {
            anchor = null;
            if (instruction == null) return null;
            var text = instruction.Trim();
            if (!text.StartsWith("HYPERLINK", StringComparison.OrdinalIgnoreCase)) return null;
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char ch in text.Substring(9))
            {
                if (ch == '"') { quoted = !quoted; if (!quoted) { parts.Add(current.ToString()); current.Clear(); } continue; }
                if (char.IsWhiteSpace(ch) && !quoted) { if (current.Length > 0) { parts.Add(current.ToString()); current.Clear(); } continue; }
                current.Append(ch);
            }
            if (current.Length > 0) parts.Add(current.ToString());
            string uri = null;
            for (int k = 0; k < parts.Count; k++)
            {
                if (parts[k] == @"\l" && k + 1 < parts.Count) anchor = parts[++k];
                else if (parts[k].StartsWith(@"\", StringComparison.Ordinal)) { if (parts[k] == @"\o" || parts[k] == @"\t") k++; }
                else if (uri == null) uri = parts[k];
            }
            return uri;
        }

        #endregion
    }
}
