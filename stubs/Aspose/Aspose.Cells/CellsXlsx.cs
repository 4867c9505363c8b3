// Stand-in for Aspose.Cells (stubs/Aspose): XLSX written and read with DocumentFormat.OpenXml: values,
// styles (fonts, fills, borders, alignment, number formats), merged ranges, column widths, row heights
// and page setup.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Aspose.Cells
{
    internal static class CellsXlsx
    {
        public static void Save(Workbook workbook, Stream stream)
        {
            var buffer = new MemoryStream();
            using (var package = SpreadsheetDocument.Create(buffer, SpreadsheetDocumentType.Workbook))
            {
                var main = package.AddWorkbookPart();
                var styles = new StyleTable();
                var sheets = new X.Sheets();
                uint id = 1;
                foreach (var sheet in workbook.Worksheets.All)
                {
                    var part = main.AddNewPart<WorksheetPart>();
                    part.Worksheet = Sheet(sheet, styles, workbook.Settings);
                    sheets.Append(new X.Sheet { Name = sheet.Name, SheetId = id++, Id = main.GetIdOfPart(part) });
                }
                main.AddNewPart<WorkbookStylesPart>().Stylesheet = styles.Stylesheet();
                main.Workbook = new X.Workbook(sheets);
            }
            buffer.Position = 0;
            buffer.CopyTo(stream);
        }

        /// <summary>
        /// The settings argument is never read and PageSetup.PaperSize is ignored, so every sheet
        /// is written as A4 below, whereas Aspose.Cells writes each sheet's own paper size.
        /// </summary>
        private static X.Worksheet Sheet(Worksheet sheet, StyleTable styles, WorkbookSettings settings)
        {
            var cells = sheet.Cells;
            var worksheet = new X.Worksheet();
            if (sheet.Frozen != null)
                worksheet.Append(new X.SheetViews(new X.SheetView(new X.Pane
                {
                    HorizontalSplit = sheet.Frozen[3], VerticalSplit = sheet.Frozen[2], TopLeftCell = Reference(sheet.Frozen[0], sheet.Frozen[1]),
                    State = X.PaneStateValues.Frozen, ActivePane = X.PaneValues.BottomRight
                }) { WorkbookViewId = 0 }));
            if (cells.ColumnWidths.Count > 0)
                worksheet.Append(new X.Columns(cells.ColumnWidths.OrderBy(c => c.Key).Select(c =>
                    new X.Column { Min = (uint)c.Key + 1, Max = (uint)c.Key + 1, Width = c.Value, CustomWidth = true })));
            var data = new X.SheetData();
            foreach (var rowIndex in cells.Items.Keys.Select(k => k.Item1).Concat(cells.RowHeights.Keys).Distinct().OrderBy(r => r))
            {
                var row = new X.Row { RowIndex = (uint)rowIndex + 1 };
                if (cells.RowHeights.TryGetValue(rowIndex, out double height))
                {
                    row.Height = height;
                    row.CustomHeight = true;
                }
                foreach (var cell in cells.Items.Values.Where(c => c.Row == rowIndex).OrderBy(c => c.Column))
                {
                    var target = new X.Cell { CellReference = Reference(cell.Row, cell.Column), StyleIndex = styles.Index(cell.GetStyle()) };
                    var value = cell.RawValue;
                    if (value is bool truth)
                    {
                        target.DataType = X.CellValues.Boolean;
                        target.CellValue = new X.CellValue(truth ? "1" : "0");
                    }
                    else if (value is IConvertible number && !(value is string) && !(value is DateTime) && !(value is char))
                        target.CellValue = new X.CellValue(Convert.ToDouble(number, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
                    else if (value != null)
                    {
                        // DateTime values reach this branch and are stored as text in the current
                        // culture. Aspose.Cells writes dates as serial numbers that carry a date
                        // format.
                        target.DataType = X.CellValues.InlineString;
                        target.InlineString = new X.InlineString(new X.Text(cell.StringValue) { Space = SpaceProcessingModeValues.Preserve });
                    }
                    row.Append(target);
                }
                data.Append(row);
            }
            worksheet.Append(data);
            if (cells.Merged.Count > 0)
                worksheet.Append(new X.MergeCells(cells.Merged.Select(m =>
                    new X.MergeCell { Reference = Reference(m[0], m[1]) + ":" + Reference(m[0] + m[2] - 1, m[1] + m[3] - 1) })));
            worksheet.Append(new X.PageMargins { Left = 0.7, Right = 0.7, Top = 0.75, Bottom = 0.75, Header = 0.3, Footer = 0.3 });
            worksheet.Append(new X.PageSetup
            {
                PaperSize = 9, // A4, the only paper the code asks for
                Orientation = sheet.PageSetup.Orientation == PageOrientationType.Landscape ? X.OrientationValues.Landscape : X.OrientationValues.Portrait
            });
            return worksheet;
        }

        internal static string Reference(int row, int column)
        {
            string letters = "";
            for (int c = column + 1; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The distinct styles of a workbook, each written once as a cell format.</summary>
        private sealed class StyleTable
        {
            private readonly List<string> keys = new List<string> { "" };
            private readonly List<Style> styles = new List<Style> { null };

            public uint Index(Style style)
            {
                var b = style.Borders;
                string key = string.Join("|", style.Font.Name, style.Font.Size, style.Font.IsBold, style.Font.IsItalic, style.Font.Color, style.Fill,
                    b[BorderType.LeftBorder].LineStyle, b[BorderType.RightBorder].LineStyle, b[BorderType.TopBorder].LineStyle, b[BorderType.BottomBorder].LineStyle,
                    style.HorizontalAlignment, style.VerticalAlignment, style.IsTextWrapped, style.IndentLevel, style.Number, style.Custom);
                int at = keys.IndexOf(key);
                if (at < 0)
                {
                    keys.Add(key);
                    styles.Add(style);
                    at = keys.Count - 1;
                }
                return (uint)at;
            }

            public X.Stylesheet Stylesheet()
            {
                var fonts = new X.Fonts(new X.Font(new X.FontSize { Val = 10 }, new X.FontName { Val = "Arial" }));
                var fills = new X.Fills(new X.Fill(new X.PatternFill { PatternType = X.PatternValues.None }), new X.Fill(new X.PatternFill { PatternType = X.PatternValues.Gray125 }));
                var borders = new X.Borders(new X.Border(new X.LeftBorder(), new X.RightBorder(), new X.TopBorder(), new X.BottomBorder(), new X.DiagonalBorder()));
                var formats = new X.NumberingFormats();
                var cellFormats = new X.CellFormats(new X.CellFormat());
                foreach (var style in styles.Skip(1))
                {
                    var font = new X.Font();
                    if (style.Font.IsBold)
                        font.Append(new X.Bold());
                    if (style.Font.IsItalic)
                        font.Append(new X.Italic());
                    font.Append(new X.FontSize { Val = style.Font.Size });
                    if (style.Font.Color != 0)
                        font.Append(new X.Color { Rgb = "FF" + style.Font.Color.ToString("X6") });
                    font.Append(new X.FontName { Val = style.Font.Name });
                    fonts.Append(font);
                    uint fillId = 0;
                    if (style.Fill != null)
                    {
                        fills.Append(new X.Fill(new X.PatternFill(new X.ForegroundColor { Rgb = "FF" + style.Fill.Value.ToString("X6") }) { PatternType = X.PatternValues.Solid }));
                        fillId = (uint)fills.ChildElements.Count - 1;
                    }
                    var b = style.Borders;
                    X.BorderStyleValues Line(BorderType side) => b[side].LineStyle == CellBorderType.Thin ? X.BorderStyleValues.Thin : X.BorderStyleValues.None;
                    borders.Append(new X.Border(new X.LeftBorder { Style = Line(BorderType.LeftBorder) }, new X.RightBorder { Style = Line(BorderType.RightBorder) },
                        new X.TopBorder { Style = Line(BorderType.TopBorder) }, new X.BottomBorder { Style = Line(BorderType.BottomBorder) }, new X.DiagonalBorder()));
                    uint numberFormat = (uint)style.Number;
                    if (style.Custom != null)
                    {
                        numberFormat = 164 + (uint)formats.ChildElements.Count;
                        formats.Append(new X.NumberingFormat { NumberFormatId = numberFormat, FormatCode = style.Custom });
                    }
                    cellFormats.Append(new X.CellFormat(new X.Alignment
                    {
                        Horizontal = style.HorizontalAlignment == TextAlignmentType.Left ? X.HorizontalAlignmentValues.Left : style.HorizontalAlignment == TextAlignmentType.Center
                            ? X.HorizontalAlignmentValues.Center : style.HorizontalAlignment == TextAlignmentType.Right ? X.HorizontalAlignmentValues.Right
                            : style.HorizontalAlignment == TextAlignmentType.Justify ? X.HorizontalAlignmentValues.Justify : X.HorizontalAlignmentValues.General,
                        Vertical = style.VerticalAlignment == TextAlignmentType.Top ? X.VerticalAlignmentValues.Top : style.VerticalAlignment == TextAlignmentType.Center
                            ? X.VerticalAlignmentValues.Center : X.VerticalAlignmentValues.Bottom,
                        WrapText = style.IsTextWrapped, Indent = (uint)Math.Max(style.IndentLevel, 0)
                    })
                    {
                        FontId = (uint)fonts.ChildElements.Count - 1, FillId = fillId, BorderId = (uint)borders.ChildElements.Count - 1,
                        NumberFormatId = numberFormat, ApplyFont = true, ApplyFill = fillId != 0, ApplyBorder = true, ApplyAlignment = true, ApplyNumberFormat = true
                    });
                }
                var sheet = new X.Stylesheet();
                if (formats.ChildElements.Count > 0)
                    sheet.Append(formats);
                sheet.Append(fonts, fills, borders, new X.CellStyleFormats(new X.CellFormat()), cellFormats);
                return sheet;
            }
        }

        public static void Load(Workbook workbook, Stream stream)
        {
            using (var package = SpreadsheetDocument.Open(stream, false))
            {
                var main = package.WorkbookPart;
                var shared = main.SharedStringTablePart?.SharedStringTable.Elements<X.SharedStringItem>().Select(s => s.InnerText).ToList() ?? new List<string>();
                var styles = ReadStyles(main.WorkbookStylesPart?.Stylesheet);
                foreach (var source in main.Workbook.Descendants<X.Sheet>())
                {
                    var part = (WorksheetPart)main.GetPartById(source.Id);
                    var sheet = workbook.Worksheets[workbook.Worksheets.Add()];
                    sheet.Name = source.Name;
                    // Columns past the thousandth get no width here, whereas Aspose.Cells applies
                    // a column element's width to its whole Min to Max range.
                    foreach (var column in part.Worksheet.Descendants<X.Column>())
                        for (uint c = column.Min; c <= column.Max && c < 1000; c++)
                            if (column.Width != null)
                                sheet.Cells.SetColumnWidth((int)c - 1, column.Width.Value);
                    foreach (var cell in part.Worksheet.Descendants<X.Cell>())
                    {
                        ParseReference(cell.CellReference, out int row, out int col);
                        string text = cell.CellValue?.Text;
                        var type = cell.DataType?.Value;
                        object value;
                        // Only the cached value of a formula cell is kept, and a cell of type d
                        // stays text. Aspose.Cells loads the formula and reads such a value as a
                        // date.
                        if (type == X.CellValues.SharedString)
                            value = int.TryParse(text, out int index) && index < shared.Count ? shared[index] : "";
                        else if (type == X.CellValues.InlineString)
                            value = cell.InlineString?.InnerText ?? "";
                        else if (type == X.CellValues.Boolean)
                            value = text == "1";
                        else if (type == null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                            value = number;
                        else
                            value = text;
                        if (value != null)
                            sheet.Cells[row, col].Value = value;
                        if (cell.StyleIndex != null && cell.StyleIndex.Value < styles.Count)
                            sheet.Cells[row, col].SetStyle(styles[(int)cell.StyleIndex.Value]);
                    }
                    foreach (var row in part.Worksheet.Descendants<X.Row>().Where(r => r.CustomHeight?.Value == true && r.Height != null && r.RowIndex != null))
                        sheet.Cells.SetRowHeight((int)row.RowIndex.Value - 1, row.Height.Value);
                    // Orientation is the only page setting taken back, and frozen panes are not
                    // read, so Frozen stays null after a load. Aspose.Cells restores paper size,
                    // margins and panes as well.
                    if (part.Worksheet.Descendants<X.PageSetup>().FirstOrDefault()?.Orientation?.Value == X.OrientationValues.Landscape)
                        sheet.PageSetup.Orientation = PageOrientationType.Landscape;
                    foreach (var merge in part.Worksheet.Descendants<X.MergeCell>())
                    {
                        var corners = merge.Reference.Value.Split(':');
                        ParseReference(corners[0], out int r1, out int c1);
                        ParseReference(corners[corners.Length - 1], out int r2, out int c2);
                        sheet.Cells.Merge(r1, c1, r2 - r1 + 1, c2 - c1 + 1);
                    }
                }
            }
        }

        // The cell formats of a file as styles: font (bold, italic, size, name), borders, alignment, wrapping and number format.
        private static List<Style> ReadStyles(X.Stylesheet sheet)
        {
            var result = new List<Style>();
            if (sheet?.CellFormats == null)
                return result;
            var fonts = sheet.Fonts?.Elements<X.Font>().ToList() ?? new List<X.Font>();
            var borders = sheet.Borders?.Elements<X.Border>().ToList() ?? new List<X.Border>();
            var custom = sheet.NumberingFormats?.Elements<X.NumberingFormat>().ToDictionary(f => f.NumberFormatId.Value, f => f.FormatCode.Value) ?? new Dictionary<uint, string>();
            foreach (var format in sheet.CellFormats.Elements<X.CellFormat>())
            {
                // Fills, font colours and indents are not read, so a loaded cell has no
                // background, black text and no indent even where the file sets them. Aspose.Cells
                // keeps all three.
                var style = new Style();
                var font = format.FontId != null && format.FontId.Value < fonts.Count ? fonts[(int)format.FontId.Value] : null;
                if (font != null)
                {
                    style.Font.IsBold = font.Bold != null && (font.Bold.Val == null || font.Bold.Val.Value);
                    style.Font.IsItalic = font.Italic != null && (font.Italic.Val == null || font.Italic.Val.Value);
                    style.Font.Size = font.FontSize?.Val?.Value ?? style.Font.Size;
                    style.Font.Name = font.FontName?.Val?.Value ?? style.Font.Name;
                }
                var border = format.BorderId != null && format.BorderId.Value < borders.Count ? borders[(int)format.BorderId.Value] : null;
                CellBorderType Side(X.BorderPropertiesType side) => side?.Style != null && side.Style.Value != X.BorderStyleValues.None ? CellBorderType.Thin : CellBorderType.None;
                style.Borders[BorderType.LeftBorder].LineStyle = Side(border?.LeftBorder);
                style.Borders[BorderType.RightBorder].LineStyle = Side(border?.RightBorder);
                style.Borders[BorderType.TopBorder].LineStyle = Side(border?.TopBorder);
                style.Borders[BorderType.BottomBorder].LineStyle = Side(border?.BottomBorder);
                var alignment = format.Alignment;
                var horizontal = alignment?.Horizontal?.Value;
                style.HorizontalAlignment = horizontal == X.HorizontalAlignmentValues.Left ? TextAlignmentType.Left : horizontal == X.HorizontalAlignmentValues.Center ? TextAlignmentType.Center
                    : horizontal == X.HorizontalAlignmentValues.Right ? TextAlignmentType.Right : horizontal == X.HorizontalAlignmentValues.Justify ? TextAlignmentType.Justify : TextAlignmentType.General;
                var vertical = alignment?.Vertical?.Value;
                style.VerticalAlignment = vertical == X.VerticalAlignmentValues.Top ? TextAlignmentType.Top : vertical == X.VerticalAlignmentValues.Center ? TextAlignmentType.Center : TextAlignmentType.Bottom;
                style.IsTextWrapped = alignment?.WrapText?.Value ?? false;
                uint number = format.NumberFormatId?.Value ?? 0;
                if (custom.TryGetValue(number, out string code))
                    style.SetCustom(code, true);
                else
                    style.Number = (int)number;
                result.Add(style);
            }
            return result;
        }

        private static void ParseReference(string reference, out int row, out int column)
        {
            column = 0;
            int i = 0;
            for (; i < reference.Length && char.IsLetter(reference[i]); i++)
                column = column * 26 + char.ToUpperInvariant(reference[i]) - 'A' + 1;
            column--;
            row = int.Parse(reference.Substring(i), CultureInfo.InvariantCulture) - 1;
        }
    }
}
