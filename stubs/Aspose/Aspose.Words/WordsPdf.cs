// Stand-in for Aspose.Words (stubs/Aspose): saving as PDF. Each section is laid out plainly with PDFsharp
// (stubs/Aspose/Shared/PlainLayout.cs) on pages of its page setup, the primary footer on every page.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.StandIn;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using WTables = Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Lays a document out as PDF section by section through PlainLayout, turning paragraphs and
    /// tables into its blocks. Unlike Aspose.Words, which also draws headers and any first-page or
    /// even-page footers, this stub gives every page only the section's primary footer, and it
    /// keeps the Frame's default header and footer distances instead of the ones in the page setup.
    /// </summary>
    internal static class WordsPdf
    {
        public static void Save(Document doc, Stream stream)
        {
            using (var pdf = new PdfDocument())
            {
                using (var layout = new PlainLayout(pdf))
                {
                    var labels = new ListLabels();
                    foreach (var section in doc.Children.OfType<Section>())
                    {
                        var setup = section.PageSetup;
                        var frame = new Frame
                        {
                            Width = setup.PageWidth, Height = setup.PageHeight,
                            Top = setup.TopMargin, Bottom = setup.BottomMargin, Left = setup.LeftMargin, Right = setup.RightMargin
                        };
                        double width = frame.Width - frame.Left - frame.Right;
                        var footer = section.Children.OfType<HeaderFooter>().FirstOrDefault(h => h.HeaderFooterType == HeaderFooterType.FooterPrimary);
                        if (footer != null)
                            frame.Footer = Blocks(footer, width, labels);
                        layout.Section(frame);
                        layout.Flow(Blocks(section.Body, width, labels));
                    }
                }
                pdf.Save(stream, false);
            }
        }

        internal static List<object> Blocks(CompositeNode story, double width, ListLabels labels)
        {
            var blocks = new List<object>();
            foreach (var node in story.Children)
            {
                // Only paragraphs and tables become blocks, and within a paragraph only runs are
                // kept, so shapes and images that Aspose.Words renders are dropped here.
                if (node is Paragraph paragraph)
                    blocks.Add(ToPara(paragraph, labels));
                else if (node is WTables.Table table)
                    blocks.Add(ToTable(table, width, labels));
            }
            return blocks;
        }

        private static Para ToPara(Paragraph paragraph, ListLabels labels)
        {
            var format = paragraph.ParagraphFormat;
            var para = new Para
            {
                Align = (Align)(int)format.Alignment,
                LeftIndent = format.LeftIndent, FirstLineIndent = format.FirstLineIndent,
                SpaceBefore = format.SpaceBefore, SpaceAfter = format.SpaceAfter, LineSpacing = format.LineSpacing,
                EmptyFont = XFontOf(paragraph.Document.Styles[format.StyleIdentifier].Font)
            };
            var runs = paragraph.Children.OfType<Run>().ToList();
            string label = labels.Next(paragraph);
            if (label != null)
            {
                para.LeftIndent += 18 * (paragraph.ListLevel + 1);
                para.Spans.Add(new Span { Text = label + " ", Font = runs.Count > 0 ? XFontOf(runs[0].Font) : para.EmptyFont });
            }
            foreach (var run in runs)
            {
                var font = run.Font;
                para.Spans.Add(new Span
                {
                    Text = run.Text, Font = XFontOf(font), Underline = font.Underline != Underline.None,
                    Color = font.Color.IsEmpty ? XColors.Black : XColor.FromArgb(font.Color.ToArgb()),
                    Highlight = font.HighlightColor.IsEmpty ? XColor.Empty : XColor.FromArgb(font.HighlightColor.ToArgb())
                });
            }
            return para;
        }

        private static Aspose.StandIn.Table ToTable(WTables.Table table, double width, ListLabels labels)
        {
            var result = new Aspose.StandIn.Table();
            foreach (var row in table.Children.OfType<WTables.Row>())
            {
                var cells = new List<Aspose.StandIn.Cell>();
                foreach (var cell in row.Children.OfType<WTables.Cell>())
                {
                    var format = cell.CellFormat;
                    var preferred = format.PreferredWidth;
                    var borders = format.Borders;
                    bool Drawn(Border own, Border ofTable) => (own.Style ?? ofTable.Style ?? LineStyle.Single) != LineStyle.None;
                    double cellWidth = preferred.IsPercent ? width * preferred.Value / 100 : preferred.Value > 0 ? preferred.Value : format.Width;
                    var target = new Aspose.StandIn.Cell
                    {
                        Width = cellWidth,
                        PaddingLeft = format.LeftPadding, PaddingRight = format.RightPadding, PaddingTop = format.TopPadding, PaddingBottom = format.BottomPadding,
                        VerticalAlign = (int)format.VerticalAlignment,
                        BorderLeft = Drawn(borders.Left, table.Borders.Left), BorderTop = Drawn(borders.Top, table.Borders.Top),
                        BorderRight = Drawn(borders.Right, table.Borders.Right), BorderBottom = Drawn(borders.Bottom, table.Borders.Bottom),
                        BorderWidth = borders.Width ?? table.Borders.Width ?? 0.5,
                        BorderColor = table.BorderColor.IsEmpty || table.BorderColor.A == 0 ? XColors.Black : XColor.FromArgb(table.BorderColor.ToArgb())
                    };
                    target.Blocks.AddRange(Blocks(cell, cellWidth > 0 ? cellWidth : width / 2, labels));
                    cells.Add(target);
                }
                result.Rows.Add(cells);
            }
            return result;
        }

        internal static XFont XFontOf(Font font) => StandInFonts.Font(font.Name, font.Size, font.Bold, font.Italic);

        /// <summary>Numbers list paragraphs in document order: "1.", "a.", "i." by level, or the level's bullet.</summary>
        internal sealed class ListLabels
        {
            private readonly Dictionary<List, int[]> counters = new Dictionary<List, int[]>();

            public string Next(Paragraph paragraph)
            {
                var list = paragraph.List;
                if (list == null)
                    return null;
                int level = paragraph.ListLevel;
                if (!list.IsNumbered)
                    return list.ListLevels[level].NumberFormat ?? "\u2022";
                if (!counters.TryGetValue(list, out var counts))
                    counters[list] = counts = new int[9];
                counts[level]++;
                for (int i = level + 1; i < counts.Length; i++)
                    counts[i] = 0;
                int n = counts[level];
                // The level alone picks arabic, letter or roman numbers (level modulo 3), while
                // Aspose.Words follows each list level's own NumberStyle and NumberFormat; for
                // example, the first item at level 4 gives "a." here.
                switch (level % 3)
                {
                    case 1:
                        return Letters(n) + ".";
                    case 2:
                        return Roman(n) + ".";
                    default:
                        return n + ".";
                }
            }

            private static string Letters(int n) => n <= 26 ? ((char)('a' + n - 1)).ToString() : Letters((n - 1) / 26) + (char)('a' + (n - 1) % 26);

            private static string Roman(int n)
            {
                string[] units = { "", "i", "ii", "iii", "iv", "v", "vi", "vii", "viii", "ix" }, tens = { "", "x", "xx", "xxx", "xl", "l", "lx", "lxx", "lxxx", "xc" };
                return new string('m', n / 1000) + (n % 1000 / 100 == 0 ? "" : new[] { "", "c", "cc", "ccc", "cd", "d", "dc", "dcc", "dccc", "cm" }[n % 1000 / 100]) + tens[n % 100 / 10] + units[n % 10];
            }
        }
    }
}
