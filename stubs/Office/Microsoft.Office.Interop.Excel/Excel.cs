// Stand-in for Microsoft.Office.Interop.Excel: what the suite calls to turn a spreadsheet attachment into PDF.
// A workbook is read from .xlsx with DocumentFormat.OpenXml (cell values, sheet by sheet, and its custom XML
// parts); its PDF is laid out by the Word stand-in, one table per sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFixedFormatType { xlTypePDF = 0 }

    public class Application
    {
        public Application() { Workbooks = new Workbooks(this); }
        public Workbooks Workbooks { get; }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;
        public void Quit() { foreach (Workbook w in Workbooks.list.ToList()) w.Close(false); }
    }

    public class Workbooks : IEnumerable
    {
        readonly Application app;
        internal readonly List<Workbook> list = new List<Workbook>();
        internal Workbooks(Application app) { this.app = app; }
        public int Count => list.Count;
        public Workbook this[object Index] => Index is int i ? list[i - 1] : list.First(w => w.Name == Convert.ToString(Index));
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();

        /// <summary>
        /// Every argument except Filename is ignored, so a password or read-only flag changes
        /// nothing. Only Open XML workbooks can be read, whereas Excel also opens formats such as
        /// .xls and .csv.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            var wb = new Workbook(app, Path.GetFullPath(Filename));
            list.Add(wb);
            return wb;
        }
    }

    /// <summary>The members of Workbook, as the suite reaches them through _Workbook.</summary>
    public abstract class _Workbook
    {
        internal readonly List<(string name, List<List<string>> rows)> sheets = new List<(string, List<List<string>>)>();
        public CustomXMLParts CustomXMLParts { get; } = new CustomXMLParts();
        public abstract string Name { get; }
        public abstract string FullName { get; }
        public abstract void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null);

        /// <summary>
        /// Only cell text reaches the PDF, as one Word table per sheet under the sheet's name.
        /// Type, Quality, From and To are ignored, and no Excel formatting, print area or chart is
        /// carried over.
        /// </summary>
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null, object IncludeDocProperties = null,
            object IgnorePrintAreas = null, object From = null, object To = null, object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
        {
            var word = new Microsoft.Office.Interop.Word.Application();
            var doc = word.Documents.Add();
            foreach (var (name, rows) in sheets)
            {
                var end = doc.Content; end.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                end.SetRange(end.End - 1, end.End - 1);
                end.InsertBefore(name + "\r");
                int cols = rows.Count == 0 ? 0 : rows.Max(r => r.Count);
                if (cols == 0) continue;
                var at = doc.Range(doc.Content.End - 1, doc.Content.End - 1);
                var table = doc.Tables.Add(at, rows.Count, cols);
                for (int r = rows.Count; r >= 1; r--)
                    for (int c = cols; c >= 1; c--)
                        table.Cell(r, c).Range.Text = c <= rows[r - 1].Count ? rows[r - 1][c - 1] : "";
            }
            doc.ExportAsFixedFormat(Convert.ToString(Filename), Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF);
            doc.Close(false);
        }
    }

    public class Workbook : _Workbook
    {
        readonly Application app;
        readonly string path;

        internal Workbook(Application app, string path)
        {
            this.app = app;
            this.path = path;
            using (var x = SpreadsheetDocument.Open(path, false))
            {
                var wbPart = x.WorkbookPart;
                var strings = wbPart.SharedStringTablePart?.SharedStringTable.Elements<S.SharedStringItem>().Select(i => i.InnerText).ToList() ?? new List<string>();
                foreach (var sheet in wbPart.Workbook.Sheets.Elements<S.Sheet>())
                {
                    var ws = (WorksheetPart)wbPart.GetPartById(sheet.Id);
                    var rows = new List<List<string>>();
                    foreach (var row in ws.Worksheet.Descendants<S.Row>())
                    {
                        var cells = new List<string>();
                        foreach (var cell in row.Elements<S.Cell>())
                        {
                            int col = Column(cell.CellReference?.Value);
                            while (col > 0 && cells.Count < col - 1) cells.Add("");
                            var v = cell.CellValue?.Text ?? cell.InlineString?.InnerText ?? "";
                            // Values are the stored text, so a date appears as its serial number
                            // and a number keeps no display format, unlike the text Excel shows in
                            // the cell.
                            if (cell.DataType?.Value == S.CellValues.SharedString && int.TryParse(v, out var i) && i < strings.Count) v = strings[i];
                            cells.Add(v);
                        }
                        rows.Add(cells);
                    }
                    sheets.Add((sheet.Name?.Value, rows));
                }
                foreach (var part in wbPart.CustomXmlParts)
                    using (var s = new StreamReader(part.GetStream())) { var xml = s.ReadToEnd(); if (xml.Length > 0) CustomXMLParts.Add(xml); }
            }
        }

        static int Column(string reference)
        {
            if (reference == null) return 0;
            int n = 0;
            foreach (char c in reference) { if (!char.IsLetter(c)) break; n = n * 26 + (char.ToUpperInvariant(c) - 'A' + 1); }
            return n;
        }

        public override string Name => Path.GetFileName(path);
        public override string FullName => path;
        /// <summary>
        /// The workbook is never saved, whatever SaveChanges says, whereas Excel saves it when
        /// SaveChanges is true.
        /// </summary>
        public override void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) => app.Workbooks.list.Remove(this);
    }
}
