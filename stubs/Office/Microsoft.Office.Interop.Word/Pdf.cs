// Stand-in for Word's export to PDF (ExportAsFixedFormat, SaveAs2 as PDF): hands on to PDFsharp. Lays the
// paragraphs out on the document's page size with their font, size, weight, alignment, indents and spacing;
// page breaks start a new page; table rows print their cells side by side; the notes follow the text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Office.Interop.Word
{
    internal static class Pdf
    {
        internal static void Export(Document doc, string file, Range part)
        {
            Fonts.Install();
            var pdf = new PdfDocument();
            pdf.Info.Title = doc.Name;
            var ps = doc.PageSetup;
            var lay = new Layout(pdf, ps);
            var st = part?.Story ?? doc.Main;
            int s = part?.Start ?? 0, e = part?.End ?? st.Length;
            lay.Story(st, s, e);
            // Notes are printed together after all the text, under a short rule, not at the foot
            // of each page as Word sets footnotes.
            var notes = doc.Main.Anchors.OfType<NoteAnchor>().Where(n => n.Start >= s && n.End <= e).OrderBy(n => n.Start).ToList();
            if (notes.Count > 0 && part == null)
            {
                lay.Rule();
                foreach (var n in notes)
                {
                    var r = n.Note.Range;
                    lay.Paragraph(n.Note.Index + ") " + r.Text.Replace("\r", " "), r.Story.Chars[Math.Min(r.Start, r.Story.Chars.Count - 1)], new ParaFmt(), 0.8);
                }
            }
            lay.Finish();
            var dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            pdf.Save(file);
        }

        sealed class Layout
        {
            readonly PdfDocument pdf;
            readonly PageSetup ps;
            XGraphics g;
            double y;

            internal Layout(PdfDocument pdf, PageSetup ps) { this.pdf = pdf; this.ps = ps; NewPage(); }

            void NewPage()
            {
                g?.Dispose();
                var page = pdf.AddPage();
                page.Width = XUnit.FromPoint(ps.PageWidth);
                page.Height = XUnit.FromPoint(ps.PageHeight);
                g = XGraphics.FromPdfPage(page);
                y = ps.TopMargin;
            }

            internal void Finish() => g?.Dispose();

            internal void Rule()
            {
                y += 12;
                g.DrawLine(XPens.Black, ps.LeftMargin, y, ps.LeftMargin + 150, y);
                y += 6;
            }

            internal void Story(Story st, int s, int e)
            {
                int pos = s;
                while (pos < e && pos < st.Length)
                {
                    var table = st.Anchors.OfType<Table>().FirstOrDefault(t => t.Start == pos && t.End > t.Start);
                    if (table != null)
                    {
                        var cells = table.CellRanges();
                        for (int r = 0; r < table.rows; r++)
                        {
                            // A table comes out as one line of text per row, its cells joined by a
                            // bar, where Word draws the table's grid.
                            var row = cells.Skip(r * table.columns).Take(table.columns).Select(c => c.Text.Replace("\r", " ")).ToList();
                            Paragraph(string.Join("  |  ", row), st.Chars[pos], new ParaFmt(), 1);
                        }
                        pos = table.End;
                        continue;
                    }
                    int mark = st.MarkAtOrAfter(pos);
                    var text = st.Substring(pos, Math.Min(mark, e));
                    var f = st.Paras[mark] ?? new ParaFmt();
                    if (f.PageBreakBefore != 0 && y > ps.TopMargin) NewPage();
                    var parts = text.Split('\f');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (i > 0) NewPage();
                        Paragraph((f.ListString ?? "") + parts[i].Replace('\u0002', '*'), st.Chars[Math.Min(pos, st.Chars.Count - 1)], f, 1);
                    }
                    pos = mark + 1;
                }
            }

            internal void Paragraph(string text, CharFmt c, ParaFmt f, double scale)
            {
                var style = (c.Bold != 0 ? XFontStyleEx.Bold : 0) | (c.Italic != 0 ? XFontStyleEx.Italic : 0);
                var font = new XFont(c.Name ?? "Times New Roman", Math.Max(4, c.Size * scale), style);
                double lineHeight = font.GetHeight();
                if (f.LineSpacingRule == WdLineSpacing.wdLineSpace1pt5) lineHeight *= 1.5;
                else if (f.LineSpacingRule == WdLineSpacing.wdLineSpaceDouble) lineHeight *= 2;
                else if (f.LineSpacingRule == WdLineSpacing.wdLineSpaceExactly) lineHeight = f.LineSpacing;
                double left = ps.LeftMargin + f.LeftIndent, width = ps.PageWidth - ps.RightMargin - left;
                y += f.SpaceBefore;
                if (c.AllCaps != 0) text = text.ToUpper();
                bool first = true;
                // Tabs print as single spaces, justified paragraphs print left-aligned, and
                // underline, colour and highlight are not drawn, unlike Word's export.
                foreach (var line in text.Replace('\t', ' ').Split('\v'))
                {
                    foreach (var l in Wrap(line, font, width - (first ? f.FirstLineIndent : 0)))
                    {
                        if (y + lineHeight > ps.PageHeight - ps.BottomMargin) NewPage();
                        double w = g.MeasureString(l, font).Width, x = left + (first ? f.FirstLineIndent : 0);
                        if (f.Alignment == WdParagraphAlignment.wdAlignParagraphCenter) x = left + (width - w) / 2;
                        else if (f.Alignment == WdParagraphAlignment.wdAlignParagraphRight) x = left + width - w;
                        g.DrawString(l, font, XBrushes.Black, x, y + font.GetHeight() * 0.8);
                        y += lineHeight;
                        first = false;
                    }
                }
                y += f.SpaceAfter;
            }

            IEnumerable<string> Wrap(string text, XFont font, double width)
            {
                if (text.Length == 0) { yield return ""; yield break; }
                var words = text.Split(' ');
                var line = "";
                foreach (var w in words)
                {
                    var t = line.Length == 0 ? w : line + " " + w;
                    if (line.Length > 0 && g.MeasureString(t, font).Width > width) { yield return line; line = w; }
                    else line = t;
                }
                yield return line;
            }
        }

        /// <summary>Finds a TrueType face for any family name among the machine's fonts (serif faces for Times-like names).</summary>
        sealed class Fonts : IFontResolver
        {
            static bool installed;
            static readonly Dictionary<string, string> files = new Dictionary<string, string>();

            internal static void Install()
            {
                if (installed) return;
                installed = true;
                foreach (var dir in new[] { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) })
                    if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                        foreach (var f in Directory.EnumerateFiles(dir, "*.ttf", SearchOption.AllDirectories))
                            files[Path.GetFileNameWithoutExtension(f).ToLowerInvariant()] = f;
                try
                {
                    if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new Fonts();
                    else if (GlobalFontSettings.FallbackFontResolver == null) GlobalFontSettings.FallbackFontResolver = new Fonts();
                }
                catch (InvalidOperationException) { }
            }

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                var n = familyName.ToLowerInvariant().Replace(" ", "");
                string suffix = isBold && isItalic ? "z" : isBold ? "bd" : isItalic ? "i" : "";
                foreach (var name in new[] { n + suffix, n })
                    if (files.ContainsKey(name)) return new FontResolverInfo(name);
                bool serif = n.Contains("times") || n.Contains("serif") && !n.Contains("sans") || n.Contains("georgia") || n.Contains("cambria");
                var baseName = serif ? "dejavuserif" : "dejavusans";
                var dv = baseName + (isBold && isItalic ? (serif ? "-bolditalic" : "-boldoblique") : isBold ? "-bold" : isItalic ? (serif ? "-italic" : "-oblique") : "");
                if (files.ContainsKey(dv)) return new FontResolverInfo(dv);
                if (files.ContainsKey(baseName)) return new FontResolverInfo(baseName, isBold, isItalic);
                var any = files.Keys.FirstOrDefault();
                return any == null ? null : new FontResolverInfo(any, isBold, isItalic);
            }

            public byte[] GetFont(string faceName) => files.TryGetValue(faceName, out var f) ? File.ReadAllBytes(f) : null;
        }
    }
}
