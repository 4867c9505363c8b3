// Stand-in for DevExpress Spreadsheet's workbook API (DevExpress.Spreadsheet): worksheets of cells with values (and
// formulas kept as text), used ranges, print settings, and XLSX loading and saving through DocumentFormat.OpenXml.
// Written from the callers in this tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraSpreadsheet.Export;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace DevExpress.Spreadsheet
{
    /// <summary>
    /// Only XLSX is known here; the DevExpress enumeration also lists formats such as XLS, CSV and
    /// text.
    /// </summary>
    public enum DocumentFormat { Undefined, Xlsx }
    public enum PageOrientation { Portrait, Landscape }
    public enum ErrorsPrintMode { Displayed, Blank, Dash }

    public class BeforePrintSheetEventArgs : System.ComponentModel.CancelEventArgs
    {
        internal BeforePrintSheetEventArgs(int index) { Index = index; }

        public int Index { get; }
    }

    /// <summary>One cell's content: a value (text, number or logical) and the formula it came from, if any.</summary>
    internal class Cell
    {
        public object Value { get; set; }
        /// <summary>
        /// Formulas are kept as text and never evaluated, so a cell shows the value that was loaded
        /// with it; DevExpress calculates formulas.
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// No number format is applied. A double goes through the culture's default ToString, so a
        /// stored 0.5 shows as 0.5 even when the file formats it as a percentage. DevExpress
        /// formats values by their cell's number format.
        /// </summary>
        public string DisplayText(CultureInfo culture) => Value is double d ? d.ToString(culture) : Value is bool b ? (b ? "TRUE" : "FALSE") : Value?.ToString() ?? string.Empty;
    }

    /// <summary>A rectangle of cells, zero-based and inclusive.</summary>
    public class CellRange
    {
        internal CellRange(Worksheet worksheet, int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            Worksheet = worksheet;
            TopRowIndex = topRow;
            LeftColumnIndex = leftColumn;
            BottomRowIndex = bottomRow;
            RightColumnIndex = rightColumn;
        }

        internal Worksheet Worksheet { get; }
        internal int TopRowIndex { get; }
        internal int LeftColumnIndex { get; }
        internal int BottomRowIndex { get; }
        internal int RightColumnIndex { get; }
    }

    /// <summary>The last used row or column of a sheet (-1 when the sheet is empty).</summary>
    public class RowCollection
    {
        private readonly Worksheet worksheet;
        internal RowCollection(Worksheet worksheet) { this.worksheet = worksheet; }
        public int LastUsedIndex => worksheet.Cells.Count == 0 ? -1 : worksheet.Cells.Keys.Max(k => k.Row);
    }

    public class ColumnCollection
    {
        private readonly Worksheet worksheet;
        internal ColumnCollection(Worksheet worksheet) { this.worksheet = worksheet; }
        public int LastUsedIndex => worksheet.Cells.Count == 0 ? -1 : worksheet.Cells.Keys.Max(k => k.Column);
    }

    public class Margins
    {
        public float Left { get; set; } = 18f;
        public float Right { get; set; } = 18f;
        public float Top { get; set; } = 19f;
        public float Bottom { get; set; } = 19f;
        public float Header { get; set; } = 8f;
        public float Footer { get; set; } = 8f;
    }

    public class WorksheetView
    {
        public bool ShowHeadings { get; set; } = true;
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public PageOrientation Orientation { get; set; } = PageOrientation.Portrait;
        public Margins Margins { get; } = new Margins();
    }

    public class WorksheetPrintOptions
    {
        public bool PrintGridlines { get; set; }
        public ErrorsPrintMode ErrorsPrintMode { get; set; }
    }

    /// <summary>A sheet of cells; it can be printed to PDF (its print range, or its used range).</summary>
    public class Worksheet : IPrintable, IPdfPrintable
    {
        internal readonly Dictionary<(int Row, int Column), Cell> Cells = new Dictionary<(int, int), Cell>();
        private string name;

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            this.name = name;
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
        }

        internal Workbook Workbook { get; }
        public string Name { get => name; set { name = value; Workbook.OnChanged(); } }
        public int Index => Workbook.Worksheets.IndexOf(this);
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }
        public WorksheetView ActiveView { get; } = new WorksheetView();
        public WorksheetPrintOptions PrintOptions { get; } = new WorksheetPrintOptions();

        /// <summary>Ranges by their A1 references, e.g. Range["A1:C10"].</summary>
        public RangeAccessor Range => new RangeAccessor(this);

        public class RangeAccessor
        {
            private readonly Worksheet worksheet;
            internal RangeAccessor(Worksheet worksheet) { this.worksheet = worksheet; }

            public CellRange this[string reference]
            {
                get
                {
                    var parts = reference.Split(':');
                    References.Parse(parts[0], out int r1, out int c1);
                    int r2 = r1, c2 = c1;
                    if (parts.Length > 1) References.Parse(parts[1], out r2, out c2);
                    return new CellRange(worksheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
                }
            }
        }

        internal object GetValue(int row, int column) => Cells.TryGetValue((row, column), out Cell cell) ? cell.Value : null;

        internal void SetValue(int row, int column, object value)
        {
            // A DateTime is stored as its text, not as a date serial number as in DevExpress.
            if (value == null || value is string s && s.Length == 0) Cells.Remove((row, column));
            else Cells[(row, column)] = new Cell { Value = value is double || value is bool || value is string ? value : value is IConvertible && !(value is DateTime) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : value.ToString() };
            Workbook.OnChanged();
        }

        internal Cell GetCell(int row, int column) => Cells.TryGetValue((row, column), out Cell cell) ? cell : null;

        /// <summary>The cells to print: from A1 to the last used cell.</summary>
        internal CellRange PrintArea => new CellRange(this, 0, 0, Math.Max(0, Rows.LastUsedIndex), Math.Max(0, Columns.LastUsedIndex));

        void IPdfPrintable.WritePdf(iTextSharp.text.Document document) => WorksheetPdf.Write(this, document);
        PaperKind IPdfPrintable.PaperKind => ActiveView.PaperKind;
        bool IPdfPrintable.Landscape => ActiveView.Orientation == PageOrientation.Landscape;
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> list = new List<Worksheet>();
        private Worksheet active;

        internal WorksheetCollection(Workbook workbook) { this.workbook = workbook; }

        internal int Count => list.Count;
        internal Worksheet this[int index] => list[index];
        /// <summary>
        /// The setter is internal here, while DevExpress lets callers set the active worksheet.
        /// </summary>
        public Worksheet ActiveWorksheet { get => active ?? list.FirstOrDefault(); internal set { active = value; workbook.OnChanged(); } }
        internal int IndexOf(Worksheet worksheet) => list.IndexOf(worksheet);

        /// <summary>
        /// Add is internal here, so code outside the stub cannot add sheets; in DevExpress
        /// Worksheets.Add is public.
        /// </summary>
        internal Worksheet Add(string name = null)
        {
            var sheet = new Worksheet(workbook, name ?? "Sheet" + (list.Count + 1));
            list.Add(sheet);
            workbook.OnChanged();
            return sheet;
        }

        internal void Clear()
        {
            list.Clear();
            active = null;
        }

        public IEnumerator<Worksheet> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
        void ExportToHtml(string fileName, HtmlDocumentExporterOptions options);
    }

    /// <summary>The sheets of a spreadsheet document.</summary>
    internal class Workbook : IWorkbook
    {
        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
            Worksheets.Add("Sheet1");
        }

        public WorksheetCollection Worksheets { get; }
        public event EventHandler Changed;
        public event EventHandler<BeforePrintSheetEventArgs> BeforePrintSheet;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            // The format argument is ignored, and every stream is read as XLSX.
            XlsxFormat.Read(this, stream);
            OnChanged();
        }

        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            XlsxFormat.Write(this, stream);
        }

        /// <summary>Writes one sheet (the options' SheetIndex, else the active one) as an HTML table.</summary>
        public void ExportToHtml(string fileName, HtmlDocumentExporterOptions options)
        {
            // The CSS and image options are not read, and only cell text is written, without the
            // cell formatting that DevExpress exports.
            var sheet = options != null && options.SheetIndex >= 0 && options.SheetIndex < Worksheets.Count ? Worksheets[options.SheetIndex] : Worksheets.ActiveWorksheet;
            var area = new CellRange(sheet, 0, 0, Math.Max(0, sheet.Rows.LastUsedIndex), Math.Max(0, sheet.Columns.LastUsedIndex));
            var html = new StringBuilder("<html>\r\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>")
                .Append(WebUtility.HtmlEncode(sheet.Name)).Append("</title></head>\r\n<body>\r\n<table style=\"border-collapse:collapse\">\r\n");
            for (int r = area.TopRowIndex; r <= area.BottomRowIndex; r++)
            {
                html.Append("<tr>");
                for (int c = area.LeftColumnIndex; c <= area.RightColumnIndex; c++)
                {
                    var cell = sheet.GetCell(r, c);
                    html.Append(cell?.Value is double ? "<td style=\"border:1px solid #d4d4d4;text-align:right\">" : "<td style=\"border:1px solid #d4d4d4\">")
                        .Append(WebUtility.HtmlEncode(cell?.DisplayText(CultureInfo.CurrentCulture) ?? string.Empty)).Append("</td>");
                }
                html.Append("</tr>\r\n");
            }
            File.WriteAllText(fileName, html.Append("</table>\r\n</body>\r\n</html>").ToString(), Encoding.UTF8);
        }

        /// <summary>Writes every sheet that BeforePrintSheet does not cancel to one PDF.</summary>
        public void ExportToPdf(Stream stream)
        {
            var sheets = Worksheets.Where(s =>
            {
                var e = new BeforePrintSheetEventArgs(s.Index);
                BeforePrintSheet?.Invoke(this, e);
                return !e.Cancel;
            }).Cast<IPrintable>().ToList();
            PrintableComponentLink.WritePdf(sheets, stream);
        }
    }

    /// <summary>A1 references.</summary>
    internal static class References
    {
        public static void Parse(string reference, out int row, out int column)
        {
            var m = Regex.Match(reference.Trim().Replace("$", ""), @"^([A-Za-z]+)(\d+)$");
            if (!m.Success) throw new ArgumentException("Not a cell reference: " + reference);
            column = 0;
            foreach (char ch in m.Groups[1].Value.ToUpperInvariant()) column = column * 26 + (ch - 'A' + 1);
            column--;
            row = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
        }

        public static string ColumnName(int column)
        {
            var name = string.Empty;
            for (column++; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        public static string Name(int row, int column) => ColumnName(column) + (row + 1).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>XLSX through DocumentFormat.OpenXml: sheets, shared and inline strings, numbers, logicals and formulas.</summary>
    internal static class XlsxFormat
    {
        /// <summary>
        /// Only sheet names, cell values and formula texts are read. Styles, number formats, column
        /// widths, merged cells and defined names are dropped, so a file that is loaded and saved
        /// again loses them, where DevExpress keeps them.
        /// </summary>
        public static void Read(Workbook workbook, Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            memory.Position = 0;
            using (var package = SpreadsheetDocument.Open(memory, false))
            {
                var part = package.WorkbookPart;
                var shared = part.SharedStringTablePart?.SharedStringTable?.Elements<X.SharedStringItem>().Select(i => i.InnerText).ToList() ?? new List<string>();
                workbook.Worksheets.Clear();
                foreach (var sheet in part.Workbook.Sheets.Elements<X.Sheet>())
                {
                    var target = workbook.Worksheets.Add(sheet.Name?.Value);
                    if (!(part.GetPartById(sheet.Id.Value) is WorksheetPart sheetPart)) continue;
                    foreach (var cell in sheetPart.Worksheet.Descendants<X.Cell>())
                    {
                        if (cell.CellReference == null) continue;
                        References.Parse(cell.CellReference.Value, out int row, out int column);
                        object value = null;
                        string raw = cell.CellValue?.Text;
                        var type = cell.DataType?.Value;
                        if (type == X.CellValues.SharedString && int.TryParse(raw, out int index) && index < shared.Count) value = shared[index];
                        else if (type == X.CellValues.InlineString) value = cell.InlineString?.InnerText;
                        else if (type == X.CellValues.Boolean) value = raw == "1";
                        else if (type == X.CellValues.String || type == X.CellValues.Error) value = raw;
                        else if (raw != null) value = double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (object)d : raw;
                        if (value == null && cell.CellFormula == null) continue;
                        target.Cells[(row, column)] = new Cell { Value = value, Formula = cell.CellFormula?.Text };
                    }
                }
                if (workbook.Worksheets.Count == 0) workbook.Worksheets.Add("Sheet1");
                var activeTab = part.Workbook.BookViews?.GetFirstChild<X.WorkbookView>()?.ActiveTab?.Value ?? 0;
                workbook.Worksheets.ActiveWorksheet = workbook.Worksheets[(int)Math.Min(activeTab, (uint)workbook.Worksheets.Count - 1)];
            }
        }

        public static void Write(Workbook workbook, Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                using (var package = SpreadsheetDocument.Create(memory, SpreadsheetDocumentType.Workbook))
                {
                    var part = package.AddWorkbookPart();
                    var sheets = new X.Sheets();
                    part.Workbook = new X.Workbook(new X.BookViews(new X.WorkbookView { ActiveTab = (uint)Math.Max(0, workbook.Worksheets.ActiveWorksheet.Index) }), sheets);
                    var sharedPart = part.AddNewPart<SharedStringTablePart>();
                    var strings = new List<string>();
                    uint id = 1;
                    foreach (var sheet in workbook.Worksheets)
                    {
                        var sheetPart = part.AddNewPart<WorksheetPart>();
                        var data = new X.SheetData();
                        foreach (var row in sheet.Cells.GroupBy(c => c.Key.Row).OrderBy(g => g.Key))
                        {
                            var xmlRow = new X.Row { RowIndex = (uint)row.Key + 1 };
                            foreach (var entry in row.OrderBy(c => c.Key.Column))
                            {
                                var cell = new X.Cell { CellReference = References.Name(entry.Key.Row, entry.Key.Column) };
                                var value = entry.Value.Value;
                                if (entry.Value.Formula != null) cell.CellFormula = new X.CellFormula(entry.Value.Formula);
                                if (value is double d) cell.CellValue = new X.CellValue(d.ToString("R", CultureInfo.InvariantCulture));
                                else if (value is bool b) { cell.DataType = X.CellValues.Boolean; cell.CellValue = new X.CellValue(b ? "1" : "0"); }
                                else if (value != null && entry.Value.Formula != null) { cell.DataType = X.CellValues.String; cell.CellValue = new X.CellValue(value.ToString()); }
                                else if (value != null)
                                {
                                    int index = strings.IndexOf(value.ToString());
                                    if (index < 0) { strings.Add(value.ToString()); index = strings.Count - 1; }
                                    cell.DataType = X.CellValues.SharedString;
                                    cell.CellValue = new X.CellValue(index.ToString(CultureInfo.InvariantCulture));
                                }
                                xmlRow.Append(cell);
                            }
                            data.Append(xmlRow);
                        }
                        sheetPart.Worksheet = new X.Worksheet(data);
                        sheets.Append(new X.Sheet { Name = sheet.Name, SheetId = id++, Id = part.GetIdOfPart(sheetPart) });
                    }
                    sharedPart.SharedStringTable = new X.SharedStringTable(strings.Select(s => new X.SharedStringItem(new X.Text(s) { Space = SpaceProcessingModeValues.Preserve })));
                }
                memory.Position = 0;
                memory.CopyTo(stream);
            }
        }
    }

    /// <summary>A sheet's print area as a PDF table.</summary>
    internal static class WorksheetPdf
    {
        public static void Write(Worksheet sheet, iTextSharp.text.Document document)
        {
            var area = sheet.PrintArea;
            int columns = area.RightColumnIndex - area.LeftColumnIndex + 1 + (sheet.ActiveView.ShowHeadings ? 1 : 0);
            var table = new iTextSharp.text.pdf.PdfPTable(columns) { WidthPercentage = 100, HeaderRows = sheet.ActiveView.ShowHeadings ? 1 : 0 };
            var font = PdfFonts.Plain(9);
            var border = sheet.PrintOptions.PrintGridlines ? iTextSharp.text.Rectangle.BOX : iTextSharp.text.Rectangle.NO_BORDER;
            void Add(string text, bool heading = false) => table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(text, heading ? PdfFonts.Plain(9, true) : font)) { Border = heading ? iTextSharp.text.Rectangle.BOX : border });
            if (sheet.ActiveView.ShowHeadings)
            {
                Add(string.Empty, true);
                for (int c = area.LeftColumnIndex; c <= area.RightColumnIndex; c++) Add(References.ColumnName(c), true);
            }
            for (int r = area.TopRowIndex; r <= area.BottomRowIndex; r++)
            {
                if (sheet.ActiveView.ShowHeadings) Add((r + 1).ToString(CultureInfo.InvariantCulture), true);
                for (int c = area.LeftColumnIndex; c <= area.RightColumnIndex; c++)
                {
                    var text = sheet.GetCell(r, c)?.DisplayText(CultureInfo.CurrentCulture) ?? string.Empty;
                    // Any text that starts with "#" counts as an error here, plain text included;
                    // DevExpress applies ErrorsPrintMode only to error values.
                    if (text.StartsWith("#", StringComparison.Ordinal) && sheet.PrintOptions.ErrorsPrintMode == ErrorsPrintMode.Dash) text = "--";
                    if (text.StartsWith("#", StringComparison.Ordinal) && sheet.PrintOptions.ErrorsPrintMode == ErrorsPrintMode.Blank) text = string.Empty;
                    Add(text);
                }
            }
            document.Add(table);
        }
    }
}

namespace DevExpress.XtraSpreadsheet.Export
{
    public class HtmlDocumentExporterOptions
    {
        public Html.CssPropertiesExportType CssPropertiesExportType { get; set; }
        public bool EmbedImages { get; set; }
        public int SheetIndex { get; set; } = -1;
    }
}

namespace DevExpress.XtraSpreadsheet.Export.Html
{
    public enum CssPropertiesExportType { Style }
}
