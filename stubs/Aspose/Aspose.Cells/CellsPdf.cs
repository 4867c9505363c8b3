// Stand-in for Aspose.Cells (stubs/Aspose): a workbook as PDF. Each sheet's used area is laid out plainly
// with PDFsharp (stubs/Aspose/Shared/PlainLayout.cs) as a grid of its column widths and row heights,
// with the cells' fonts, fills, borders and alignment; a merged area takes the width of its columns.
using System;
using System.IO;
using System.Linq;
using Aspose.StandIn;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Cells
{
    internal static class CellsPdf
    {
        public static void Save(Workbook workbook, Stream stream)
        {
            using (var pdf = new PdfDocument())
            {
                using (var layout = new PlainLayout(pdf))
                {
                    foreach (var sheet in workbook.Worksheets.All)
                    {
                        bool landscape = sheet.PageSetup.Orientation == PageOrientationType.Landscape;
                        // The page is always A4 in points, only turned for landscape, with fixed
                        // margins, whatever the sheet's PaperSize holds; Aspose.Cells lays out
                        // each sheet with its own paper size and margins.
                        layout.Section(new Frame { Width = landscape ? 841.9 : 595.3, Height = landscape ? 595.3 : 841.9, Left = 50.4, Right = 50.4, Top = 54, Bottom = 54 });
                        layout.Flow(new object[] { Grid(sheet.Cells) });
                    }
                }
                pdf.Save(stream, false);
            }
        }

        private static StandIn.Table Grid(Cells cells)
        {
            var table = new StandIn.Table();
            var used = cells.Items.Values.Where(c => c.RawValue != null).Select(c => Tuple.Create(c.Row, c.Column))
                .Concat(cells.Merged.Select(m => Tuple.Create(m[0] + m[2] - 1, m[1] + m[3] - 1))).ToList();
            if (used.Count == 0)
                return table;
            int lastRow = used.Max(u => u.Item1), lastColumn = used.Max(u => u.Item2);
            for (int row = 0; row <= lastRow; row++)
            {
                var line = new System.Collections.Generic.List<StandIn.Cell>();
                for (int column = 0; column <= lastColumn; column++)
                {
                    var merge = cells.MergeOf(row, column);
                    int span = merge?[3] ?? 1;
                    double width = Enumerable.Range(column, span).Sum(c => cells.GetColumnWidth(c) * Cells.PointsPerCharacter);
                    var source = cells.Items.TryGetValue(Tuple.Create(merge?[0] ?? row, merge?[1] ?? column), out var found) ? found : null;
                    var style = source?.GetStyle() ?? new Style();
                    var borders = style.Borders;
                    var cell = new StandIn.Cell
                    {
                        Width = width, MinHeight = cells.RowHeight(row), PaddingTop = 1, PaddingBottom = 1, PaddingLeft = 2, PaddingRight = 2,
                        BorderLeft = borders[BorderType.LeftBorder].LineStyle != CellBorderType.None,
                        BorderRight = borders[BorderType.RightBorder].LineStyle != CellBorderType.None,
                        BorderTop = borders[BorderType.TopBorder].LineStyle != CellBorderType.None && (merge == null || merge[0] == row),
                        BorderBottom = borders[BorderType.BottomBorder].LineStyle != CellBorderType.None && (merge == null || merge[0] + merge[2] - 1 == row),
                        VerticalAlign = style.VerticalAlignment == TextAlignmentType.Top ? 0 : style.VerticalAlignment == TextAlignmentType.Center ? 1 : 2,
                        Shading = style.Fill == null ? XColor.Empty : XColor.FromArgb(unchecked((int)0xFF000000) | style.Fill.Value)
                    };
                    if (source != null && (merge == null || merge[0] == row))
                    {
                        var font = XFontOf(style.Font);
                        var para = new Para
                        {
                            Align = style.HorizontalAlignment == TextAlignmentType.Center ? Align.Center : style.HorizontalAlignment == TextAlignmentType.Justify ? Align.Justify
                                : style.HorizontalAlignment == TextAlignmentType.Right
                                || (style.HorizontalAlignment == TextAlignmentType.General && source.RawValue is IConvertible && !(source.RawValue is string)) ? Align.Right : Align.Left,
                            LeftIndent = style.IndentLevel * 9, EmptyFont = font
                        };
                        // The cell's text goes in as one span in the cell's single font, so rich
                        // text set through HtmlString prints plain here, while Aspose.Cells
                        // renders each run with its own formatting.
                        para.Spans.Add(new Span { Text = source.StringValue, Font = font, Color = XColor.FromArgb(unchecked((int)0xFF000000) | style.Font.Color) });
                        cell.Blocks.Add(para);
                    }
                    line.Add(cell);
                    column += span - 1;
                }
                table.Rows.Add(line);
            }
            return table;
        }

        private static XFont XFontOf(Font font) => StandInFonts.Font(font.Name, font.Size, font.IsBold, font.IsItalic);

        private static XGraphics measure;

        internal static double TextWidth(string text, Font font)
        {
            StandInFonts.Ensure();
            if (measure == null)
                measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
            return text.Length == 0 ? 0 : measure.MeasureString(text, XFontOf(font)).Width;
        }

        /// <summary>The height of the text wrapped at words into the width, line by line.</summary>
        internal static double TextHeight(string text, Font font, double width)
        {
            var xfont = XFontOf(font);
            int lines = 0;
            foreach (var paragraph in text.Split('\n'))
            {
                lines++;
                double line = 0;
                foreach (var word in paragraph.Split(' '))
                {
                    double w = TextWidth(word + " ", font);
                    if (line > 0 && line + w > width)
                    {
                        lines++;
                        line = 0;
                    }
                    line += w;
                }
            }
            return lines * xfont.GetHeight();
        }
    }
}
