// Shared by the Aspose stand-ins (stubs/Aspose): a plain page layout on PDFsharp. Paragraphs of styled
// spans are wrapped word by word and flowed down the page, tables are laid out row by row (a row that
// does not fit starts a new page), pictures are scaled into the page. Header and footer blocks repeat
// on every page. Nothing fancier: no floats, no hyphenation, no column balancing.
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.StandIn
{
    /// <summary>
    /// Lays paragraphs, tables and pictures out on PDFsharp pages. Flow breaks each paragraph into
    /// lines by measured width and starts a new page when a line, row or picture would pass the
    /// bottom margin, and each new page gets the frame's header and footer blocks. Compared with
    /// Aspose.Words layout it leaves out tab stops, keep options and row splitting.
    /// </summary>
    internal enum Align { Left, Center, Right, Justify }

    internal sealed class Span
    {
        public string Text = "";
        public XFont Font;
        public XColor Color = XColors.Black;
        public XColor Highlight = XColor.Empty;
        public bool Underline;
    }

    internal sealed class Para
    {
        public readonly List<Span> Spans = new List<Span>();
        public Align Align;
        public double LeftIndent, RightIndent, FirstLineIndent, SpaceBefore, SpaceAfter;
        /// <summary>Line spacing in the word processor's sense: 12 is single, 0 leaves the font's own.</summary>
        public double LineSpacing;
        /// <summary>Gives an empty paragraph its height.</summary>
        public XFont EmptyFont;
    }

    internal sealed class Cell
    {
        /// <summary>Width in points; 0 shares what the fixed cells leave.</summary>
        public double Width;
        public readonly List<object> Blocks = new List<object>();
        public double PaddingLeft = 3, PaddingRight = 3, PaddingTop = 1, PaddingBottom = 1;
        public bool BorderLeft = true, BorderTop = true, BorderRight = true, BorderBottom = true;
        public double BorderWidth = 0.5;
        public XColor BorderColor = XColors.Black;
        /// <summary>0 top, 1 centre, 2 bottom.</summary>
        public int VerticalAlign;
        public XColor Shading = XColor.Empty;
        public double MinHeight;
    }

    internal sealed class Table
    {
        public readonly List<List<Cell>> Rows = new List<List<Cell>>();
        public double LeftIndent;
    }

    internal sealed class Picture
    {
        public XImage Image;
        /// <summary>Size in points; 0 takes the image's own, both scaled down to fit.</summary>
        public double Width, Height;
    }

    internal sealed class PageBreak { }

    internal sealed class Frame
    {
        public double Width = 595.3, Height = 841.9, Top = 72, Bottom = 72, Left = 72, Right = 72, HeaderDistance = 36, FooterDistance = 36;
        public List<object> Header = new List<object>(), Footer = new List<object>();
    }

    internal sealed class PlainLayout : IDisposable
    {
        private sealed class Piece { public string Text; public Span Span; public double Width; public bool Space; }
        private sealed class Line { public readonly List<Piece> Pieces = new List<Piece>(); public double Width, Ascent, Height; public bool Last, First; }

        private readonly PdfDocument document;
        private readonly XGraphics measure;
        private Frame frame = new Frame();
        private XGraphics gfx;
        private double y;

        public PlainLayout(PdfDocument document)
        {
            StandInFonts.Ensure();
            this.document = document;
            measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        public int PageCount { get; private set; }

        /// <summary>Starts a new page with the frame's size, margins, header and footer.</summary>
        public void Section(Frame newFrame)
        {
            frame = newFrame;
            NewPage();
        }

        public void Flow(IEnumerable<object> blocks)
        {
            if (gfx == null)
                NewPage();
            double width = frame.Width - frame.Left - frame.Right;
            foreach (var block in blocks)
            {
                if (block is Para para)
                    FlowPara(para, frame.Left, width);
                else if (block is Table table)
                    FlowTable(table, frame.Left, width);
                else if (block is Picture picture)
                    FlowPicture(picture, width);
                else if (block is PageBreak)
                    NewPage();
            }
        }

        public void Dispose()
        {
            gfx?.Dispose();
            gfx = null;
            measure.Dispose();
        }

        private double Bottom => frame.Height - frame.Bottom;

        private void NewPage()
        {
            gfx?.Dispose();
            var page = document.AddPage();
            page.Width = XUnit.FromPoint(frame.Width);
            page.Height = XUnit.FromPoint(frame.Height);
            gfx = XGraphics.FromPdfPage(page);
            PageCount++;
            double width = frame.Width - frame.Left - frame.Right;
            if (frame.Header.Count > 0)
                DrawBlocks(frame.Header, frame.Left, frame.HeaderDistance, width);
            if (frame.Footer.Count > 0)
                DrawBlocks(frame.Footer, frame.Left, frame.Height - frame.FooterDistance - BlocksHeight(frame.Footer, width), width);
            y = frame.Top;
        }

        private void FlowPara(Para para, double x, double width)
        {
            var lines = Break(para, width);
            y += para.SpaceBefore;
            foreach (var line in lines)
            {
                // Paragraph keep options are not checked: each line moves to a new page on its
                // own, so a paragraph can split anywhere.
                if (y + line.Height > Bottom && y > frame.Top + 0.01)
                    NewPage();
                DrawLine(para, line, x, y, width);
                y += line.Height;
            }
            y += para.SpaceAfter;
        }

        private void FlowTable(Table table, double x, double width)
        {
            foreach (var row in table.Rows)
            {
                var widths = ColumnWidths(row, width - table.LeftIndent);
                double height = RowHeight(row, widths);
                // A row is never split across pages. A row taller than the space left moves whole
                // to a new page, and one taller than a page runs past the bottom margin.
                // Aspose.Words breaks rows across pages by default and repeats heading rows, which
                // this layout does not.
                if (y + height > Bottom && y > frame.Top + 0.01)
                    NewPage();
                DrawRow(row, x + table.LeftIndent, y, widths, height);
                y += height;
            }
        }

        private void FlowPicture(Picture picture, double width)
        {
            double w, h;
            Fit(picture, width, Bottom - frame.Top, out w, out h);
            if (y + h > Bottom && y > frame.Top + 0.01)
                NewPage();
            gfx.DrawImage(picture.Image, frame.Left, y, w, h);
            y += h;
        }

        private static void Fit(Picture picture, double maxWidth, double maxHeight, out double w, out double h)
        {
            w = picture.Width > 0 ? picture.Width : picture.Image.PointWidth;
            h = picture.Height > 0 ? picture.Height : picture.Image.PointHeight;
            double scale = Math.Min(1, Math.Min(maxWidth / Math.Max(w, 1), maxHeight / Math.Max(h, 1)));
            w *= scale;
            h *= scale;
        }

        // Blocks drawn one below the other from top, without page breaks (cells, headers, footers).
        private double DrawBlocks(List<object> blocks, double x, double top, double width)
        {
            double at = top;
            foreach (var block in blocks)
            {
                if (block is Para para)
                {
                    at += para.SpaceBefore;
                    foreach (var line in Break(para, width))
                    {
                        DrawLine(para, line, x, at, width);
                        at += line.Height;
                    }
                    at += para.SpaceAfter;
                }
                else if (block is Table table)
                {
                    foreach (var row in table.Rows)
                    {
                        var widths = ColumnWidths(row, width - table.LeftIndent);
                        double height = RowHeight(row, widths);
                        DrawRow(row, x + table.LeftIndent, at, widths, height);
                        at += height;
                    }
                }
                else if (block is Picture picture)
                {
                    Fit(picture, width, 10000, out double w, out double h);
                    gfx.DrawImage(picture.Image, x, at, w, h);
                    at += h;
                }
            }
            return at - top;
        }

        private double BlocksHeight(List<object> blocks, double width)
        {
            double height = 0;
            foreach (var block in blocks)
            {
                if (block is Para para)
                    height += para.SpaceBefore + Break(para, width).Sum(l => l.Height) + para.SpaceAfter;
                else if (block is Table table)
                    height += table.Rows.Sum(r => RowHeight(r, ColumnWidths(r, width - table.LeftIndent)));
                else if (block is Picture picture)
                {
                    Fit(picture, width, 10000, out double w, out double h);
                    height += h;
                }
            }
            return height;
        }

        private static double[] ColumnWidths(List<Cell> row, double available)
        {
            double fixedWidth = row.Where(c => c.Width > 0).Sum(c => c.Width);
            int shared = row.Count(c => c.Width <= 0);
            double share = shared > 0 ? Math.Max((available - fixedWidth) / shared, 20) : 0;
            var widths = row.Select(c => c.Width > 0 ? c.Width : share).ToArray();
            double total = widths.Sum();
            if (total > available && total > 0)
                for (int i = 0; i < widths.Length; i++)
                    widths[i] *= available / total;
            return widths;
        }

        private double RowHeight(List<Cell> row, double[] widths)
        {
            double height = 0;
            for (int i = 0; i < row.Count; i++)
            {
                var cell = row[i];
                double inner = Math.Max(widths[i] - cell.PaddingLeft - cell.PaddingRight, 1);
                height = Math.Max(height, Math.Max(cell.MinHeight, cell.PaddingTop + BlocksHeight(cell.Blocks, inner) + cell.PaddingBottom));
            }
            return height;
        }

        private void DrawRow(List<Cell> row, double x, double top, double[] widths, double height)
        {
            for (int i = 0; i < row.Count; i++)
            {
                var cell = row[i];
                double inner = Math.Max(widths[i] - cell.PaddingLeft - cell.PaddingRight, 1);
                if (!cell.Shading.IsEmpty)
                    gfx.DrawRectangle(new XSolidBrush(cell.Shading), x, top, widths[i], height);
                double contentHeight = BlocksHeight(cell.Blocks, inner);
                double offset = cell.VerticalAlign == 0 ? 0 : (height - cell.PaddingTop - cell.PaddingBottom - contentHeight) / (cell.VerticalAlign == 1 ? 2 : 1);
                DrawBlocks(cell.Blocks, x + cell.PaddingLeft, top + cell.PaddingTop + Math.Max(offset, 0), inner);
                var pen = new XPen(cell.BorderColor, Math.Max(cell.BorderWidth, 0.1));
                if (cell.BorderLeft)
                    gfx.DrawLine(pen, x, top, x, top + height);
                if (cell.BorderTop)
                    gfx.DrawLine(pen, x, top, x + widths[i], top);
                if (cell.BorderRight)
                    gfx.DrawLine(pen, x + widths[i], top, x + widths[i], top + height);
                if (cell.BorderBottom)
                    gfx.DrawLine(pen, x, top + height, x + widths[i], top + height);
                x += widths[i];
            }
        }

        private List<Line> Break(Para para, double width)
        {
            var lines = new List<Line>();
            var line = new Line { First = true };
            double Available() => width - para.LeftIndent - para.RightIndent - (line.First ? para.FirstLineIndent : 0);
            void EndLine(bool last)
            {
                while (line.Pieces.Count > 0 && line.Pieces[line.Pieces.Count - 1].Space && line.Pieces.Count > 1)
                {
                    line.Width -= line.Pieces[line.Pieces.Count - 1].Width;
                    line.Pieces.RemoveAt(line.Pieces.Count - 1);
                }
                line.Last = last;
                lines.Add(line);
                line = new Line();
            }
            foreach (var span in para.Spans)
            {
                // Tabs become four spaces rather than moving to tab stops as they do in
                // Aspose.Words.
                string text = (span.Text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Replace('\v', '\n').Replace('\u2028', '\n').Replace("\t", "    ");
                foreach (var token in Tokens(text))
                {
                    if (token == "\n")
                    {
                        EndLine(true);
                        continue;
                    }
                    var piece = new Piece { Text = token, Span = span, Space = token.Trim().Length == 0, Width = Measure(token, span.Font) };
                    if (!piece.Space && line.Width + piece.Width > Available() && line.Pieces.Any(p => !p.Space))
                        EndLine(false);
                    if (piece.Space && line.Pieces.Count == 0 && !line.First && lines.Count > 0 && !lines[lines.Count - 1].Last)
                        continue; // a wrapped line does not start with the space it wrapped at
                    while (!piece.Space && piece.Width > Available() && piece.Text.Length > 1)
                    {
                        int fit = piece.Text.Length - 1;
                        while (fit > 1 && Measure(piece.Text.Substring(0, fit), span.Font) > Available() - line.Width)
                            fit--;
                        var head = new Piece { Text = piece.Text.Substring(0, fit), Span = span, Width = Measure(piece.Text.Substring(0, fit), span.Font) };
                        line.Pieces.Add(head);
                        line.Width += head.Width;
                        EndLine(false);
                        piece = new Piece { Text = piece.Text.Substring(fit), Span = span, Width = Measure(piece.Text.Substring(fit), span.Font) };
                    }
                    line.Pieces.Add(piece);
                    line.Width += piece.Width;
                }
            }
            EndLine(true);
            foreach (var l in lines)
            {
                var fonts = l.Pieces.Select(p => p.Span.Font).Where(f => f != null).ToList();
                if (fonts.Count == 0)
                    fonts.Add(para.EmptyFont ?? para.Spans.Select(s => s.Font).FirstOrDefault(f => f != null) ?? StandInFonts.Font(null, 12));
                l.Ascent = fonts.Max(f => f.Size * f.Metrics.Ascent / f.Metrics.UnitsPerEm);
                l.Height = fonts.Max(f => f.GetHeight());
                if (para.LineSpacing > 0)
                    l.Height *= para.LineSpacing / 12.0;
            }
            return lines;
        }

        private static IEnumerable<string> Tokens(string text)
        {
            int start = 0;
            for (int i = 1; i <= text.Length; i++)
            {
                if (i == text.Length || text[i] == '\n' || text[i - 1] == '\n' || char.IsWhiteSpace(text[i]) != char.IsWhiteSpace(text[i - 1]))
                {
                    if (i > start)
                        yield return text.Substring(start, i - start);
                    start = i;
                }
            }
        }

        private double Measure(string text, XFont font) => font == null || text.Length == 0 ? 0 : measure.MeasureString(text, font).Width;

        private void DrawLine(Para para, Line line, double x, double top, double width)
        {
            double indent = para.LeftIndent + (line.First ? para.FirstLineIndent : 0);
            double available = width - para.LeftIndent - para.RightIndent - (line.First ? para.FirstLineIndent : 0);
            double left = x + indent, extra = 0;
            if (para.Align == Align.Center)
                left += Math.Max(available - line.Width, 0) / 2;
            else if (para.Align == Align.Right)
                left += Math.Max(available - line.Width, 0);
            else if (para.Align == Align.Justify && !line.Last)
            {
                int spaces = line.Pieces.Count(p => p.Space);
                if (spaces > 0)
                    extra = Math.Max(available - line.Width, 0) / spaces;
            }
            foreach (var piece in line.Pieces)
            {
                double w = piece.Width + (piece.Space ? extra : 0);
                var span = piece.Span;
                if (!span.Highlight.IsEmpty)
                    gfx.DrawRectangle(new XSolidBrush(span.Highlight), left, top, w, line.Height);
                if (!piece.Space && span.Font != null)
                    gfx.DrawString(piece.Text, span.Font, new XSolidBrush(span.Color), left, top + line.Ascent, XStringFormats.BaseLineLeft);
                if (span.Underline && span.Font != null)
                    gfx.DrawLine(new XPen(span.Color, Math.Max(span.Font.Size / 18, 0.5)), left, top + line.Ascent + span.Font.Size / 8, left + w, top + line.Ascent + span.Font.Size / 8);
                left += w;
            }
        }
    }
}
