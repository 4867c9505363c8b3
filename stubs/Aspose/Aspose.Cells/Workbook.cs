// Stand-in for Aspose.Cells (stubs/Aspose): workbooks of sheets of cells with values, styles, merged
// ranges, column widths and row heights, saved as XLSX (OpenXml, CellsXlsx.cs) or PDF (PDFsharp,
// CellsPdf.cs) and read back from XLSX.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Aspose.StandIn;

namespace Aspose.Cells
{
    /// <summary>
    /// There are only two formats here, where Aspose.Cells' SaveFormat offers many more, such as
    /// XLS, CSV and HTML.
    /// </summary>
    public enum SaveFormat { Xlsx, Pdf }

    public enum PaperSizeType { PaperA4 }

    public enum PageOrientationType { Portrait, Landscape }

    public enum TextAlignmentType { General, Left, Center, Right, Justify, Top, Bottom }

    public enum BorderType { LeftBorder, RightBorder, TopBorder, BottomBorder }

    public enum CellBorderType { None, Thin }

    public enum BuiltinStyleType { Header3, Note, Neutral, WarningText, TwentyPercentAccent4, TwentyPercentAccent6 }

    /// <summary>The licence call of the stand-in: it checks nothing and reads nothing.</summary>
    public class License
    {
        public void SetLicense(Stream stream)
        {
        }
    }

    public class Workbook
    {
        /// <summary>A workbook with one empty sheet.</summary>
        public Workbook()
        {
            Worksheets = new WorksheetCollection();
            Worksheets.Add();
        }

        /// <summary>Reads an XLSX file: its sheets, values, merged ranges and column widths.</summary>
        public Workbook(string file)
        {
            // Only XLSX is parsed, whatever the file's extension. Aspose.Cells also detects and
            // opens other formats, such as XLS and CSV.
            Worksheets = new WorksheetCollection();
            using (var stream = File.OpenRead(file))
                CellsXlsx.Load(this, stream);
        }

        public WorkbookSettings Settings { get; } = new WorkbookSettings();

        public WorksheetCollection Worksheets { get; }

        /// <summary>A style looking like the spreadsheet's built-in one of that name.</summary>
        public Style CreateBuiltinStyle(BuiltinStyleType type)
        {
            var style = new Style();
            switch (type)
            {
                case BuiltinStyleType.Header3:
                    style.Font.IsBold = true;
                    style.Font.Size = 11;
                    style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                    break;
                case BuiltinStyleType.Note:
                    style.Fill = 0xFFFFCC;
                    style.SetAllBorders(CellBorderType.Thin);
                    break;
                case BuiltinStyleType.Neutral:
                    style.Fill = 0xFFEB9C;
                    style.Font.Color = 0x9C6500;
                    break;
                case BuiltinStyleType.WarningText:
                    style.Font.Color = 0xFF0000;
                    break;
                case BuiltinStyleType.TwentyPercentAccent4:
                    style.Fill = 0xE4DFEC;
                    break;
                case BuiltinStyleType.TwentyPercentAccent6:
                    style.Fill = 0xFDE9D9;
                    break;
            }
            return style;
        }

        /// <summary>Saves as PDF for a .pdf file, as XLSX otherwise.</summary>
        public void Save(string fileName) =>
            Save(fileName, string.Equals(Path.GetExtension(fileName), ".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFormat.Pdf : SaveFormat.Xlsx);

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (var stream = File.Create(fileName))
            {
                if (saveFormat == SaveFormat.Pdf)
                    CellsPdf.Save(this, stream);
                else
                    CellsXlsx.Save(this, stream);
            }
        }

        public void Save(string fileName, SaveOptions saveOptions) => Save(fileName, saveOptions.SaveFormat);
    }

    public class WorkbookSettings
    {
        /// <summary>The paper of sheets that set none of their own.</summary>
        public PaperSizeType PaperSize { get; set; }
    }

    public class SaveOptions
    {
        internal SaveOptions(SaveFormat saveFormat)
        {
            SaveFormat = saveFormat;
        }

        internal SaveFormat SaveFormat { get; }
    }

    public class XlsSaveOptions : SaveOptions
    {
        public XlsSaveOptions(SaveFormat saveFormat) : base(saveFormat)
        {
        }
    }

    public class WorksheetCollection
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public int Count => sheets.Count;

        public Worksheet this[int index] => sheets[index];

        public int Add()
        {
            sheets.Add(new Worksheet("Sheet" + (sheets.Count + 1)));
            return sheets.Count - 1;
        }

        internal IEnumerable<Worksheet> All => sheets;
    }

    public class PageSetup
    {
        public PaperSizeType PaperSize { get; set; }

        public PageOrientationType Orientation { get; set; }
    }

    public class AutoFitterOptions
    {
        public bool AutoFitMergedCells { get; set; }
    }

    public class Worksheet
    {
        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Cells Cells { get; } = new Cells();

        public PageSetup PageSetup { get; } = new PageSetup();

        public void AutoFitRows() => AutoFitRows(new AutoFitterOptions());

        /// <summary>Sets each used row as high as the wrapped lines of its cells need.</summary>
        public void AutoFitRows(AutoFitterOptions options)
        {
            foreach (int row in Cells.Items.Keys.Select(k => k.Item1).Distinct().ToList())
                AutoFitRow(row, 0, int.MaxValue, options.AutoFitMergedCells);
        }

        public void AutoFitRow(int rowIndex, int firstColumn, int lastColumn) => AutoFitRow(rowIndex, firstColumn, lastColumn, false);

        /// <summary>Keeps the rows above row and the columns left of column in view (written into the XLSX file).</summary>
        public void FreezePanes(int row, int column, int freezedRows, int freezedColumns) => Frozen = new[] { row, column, freezedRows, freezedColumns };

        internal int[] Frozen;

        public void AutoFitColumns()
        {
            if (Cells.Items.Count > 0)
                AutoFitColumns(0, 0, Cells.Items.Keys.Max(k => k.Item1), Cells.Items.Keys.Max(k => k.Item2));
        }

        /// <summary>Sets each column of the area as wide as its longest unwrapped value needs.</summary>
        public void AutoFitColumns(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            for (int column = firstColumn; column <= lastColumn; column++)
            {
                double width = 0;
                foreach (var cell in Cells.Items.Values.Where(c => c.Column == column && c.Row >= firstRow && c.Row <= lastRow && Cells.MergeOf(c.Row, c.Column) == null))
                    width = Math.Max(width, cell.StringValue.Split('\n').Max(line => CellsPdf.TextWidth(line, cell.GetStyle().Font)) / Cells.PointsPerCharacter + 1);
                if (width > 0)
                    Cells.SetColumnWidth(column, width);
            }
        }

        private void AutoFitRow(int rowIndex, int firstColumn, int lastColumn, bool mergedToo)
        {
            double height = 0;
            foreach (var cell in Cells.Items.Values.Where(c => c.Row == rowIndex && c.Column >= firstColumn && c.Column <= lastColumn))
            {
                var merge = Cells.MergeOf(cell.Row, cell.Column);
                if (merge != null && (!mergedToo || merge[2] > 1))
                    continue;
                double width = 0;
                for (int c = cell.Column; c < cell.Column + (merge?[3] ?? 1); c++)
                    width += Cells.GetColumnWidth(c) * Cells.PointsPerCharacter;
                var style = cell.GetStyle();
                height = Math.Max(height, CellsPdf.TextHeight(cell.StringValue, style.Font, style.IsTextWrapped ? width : double.MaxValue));
            }
            if (height > 0)
                Cells.SetRowHeight(rowIndex, Math.Max(height + 2, Cells.StandardHeight));
        }
    }

    public class Cells
    {
        internal const double PointsPerCharacter = 5.6, StandardWidth = 8.43, StandardHeight = 12.75;
        internal readonly Dictionary<Tuple<int, int>, Cell> Items = new Dictionary<Tuple<int, int>, Cell>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        /// <summary>Merged areas as first row, first column, rows, columns.</summary>
        internal readonly List<int[]> Merged = new List<int[]>();

        public Cell this[int row, int column]
        {
            get
            {
                var key = Tuple.Create(row, column);
                if (!Items.TryGetValue(key, out var cell))
                    Items[key] = cell = new Cell(row, column);
                return cell;
            }
        }

        /// <summary>Width in characters of the default font.</summary>
        public void SetColumnWidth(int column, double width) => ColumnWidths[column] = width;

        public double GetColumnWidth(int column) => ColumnWidths.TryGetValue(column, out double width) ? width : StandardWidth;

        /// <summary>Height in points.</summary>
        public void SetRowHeight(int row, double height) => RowHeights[row] = height;

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            Merged.RemoveAll(m => m[0] < firstRow + totalRows && firstRow < m[0] + m[2] && m[1] < firstColumn + totalColumns && firstColumn < m[1] + m[3]);
            if (totalRows > 1 || totalColumns > 1)
                Merged.Add(new[] { firstRow, firstColumn, totalRows, totalColumns });
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns) => new Range(this, firstRow, firstColumn, totalRows, totalColumns);

        internal int[] MergeOf(int row, int column) => Merged.FirstOrDefault(m => row >= m[0] && row < m[0] + m[2] && column >= m[1] && column < m[1] + m[3]);

        internal double RowHeight(int row) => RowHeights.TryGetValue(row, out double height) ? height : StandardHeight;
    }

    public class Range
    {
        private readonly Cells cells;
        private readonly int firstRow, firstColumn, totalRows, totalColumns;

        internal Range(Cells cells, int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            this.cells = cells;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.totalRows = totalRows;
            this.totalColumns = totalColumns;
        }

        public void Merge() => cells.Merge(firstRow, firstColumn, totalRows, totalColumns);
    }

    public class Cell
    {
        private Style style = new Style();
        private string html;

        internal Cell(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }

        public int Column { get; }

        /// <summary>A number, text, date or truth value; setting it drops the cell's HTML.</summary>
        public object Value
        {
            get => RawValue;
            set
            {
                RawValue = value;
                html = null;
            }
        }

        internal object RawValue;

        /// <summary>The value as text, numbers in the style's number format.</summary>
        public string StringValue
        {
            get
            {
                if (RawValue == null)
                    return "";
                if (RawValue is string text)
                    return text;
                // Dates ignore the style's number format and use the current culture's default
                // pattern. Aspose.Cells formats a date through the cell's number format.
                if (RawValue is DateTime date)
                    return date.ToString(CultureInfo.CurrentCulture);
                if (RawValue is IFormattable number && !(RawValue is bool))
                {
                    // The custom or built-in pattern goes to .NET numeric formatting, so its parts
                    // follow .NET rules. Aspose.Cells applies the spreadsheet's own number-format
                    // language, for example in date codes and in sections split by semicolons.
                    string format = style.Custom ?? (style.Number == 1 ? "0" : style.Number == 2 ? "0.00" : style.Number == 3 || style.Number == 5 ? "#,##0"
                        : style.Number == 4 ? "#,##0.00" : style.Number == 9 ? "0%" : style.Number == 10 ? "0.00%" : "G");
                    return number.ToString(format, CultureInfo.CurrentCulture).Trim();
                }
                return Convert.ToString(RawValue, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>Rich text as HTML; the value becomes its text, with a line break for each br.</summary>
        public string HtmlString
        {
            get => html ?? WebUtility.HtmlEncode(StringValue);
            set
            {
                // Only the markup's plain text is kept as the value, with line breaks for br and
                // closing block tags. Aspose.Cells turns the HTML into formatted rich-text runs of
                // the cell.
                html = value;
                string text = Regex.Replace(value ?? "", @"<\s*br\s*/?\s*>|</\s*(p|div|tr|h\d|li)\s*>", "\n", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"<head.*?</head>|<style.*?</style>|<[^>]*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                RawValue = WebUtility.HtmlDecode(Regex.Replace(text, "[ \t\r]*\n[ \t\r\n]*", "\n")).Trim('\n', ' ', '\r');
            }
        }

        /// <summary>A copy of the cell's style; SetStyle puts a changed copy back.</summary>
        public Style GetStyle() => style.Copy();

        public void SetStyle(Style style) => this.style = style.Copy();
    }
}

// A namespace the code imports without calling anything in it.
namespace Aspose.Cells.Charts { internal static class NamespacePlaceholder { } }
