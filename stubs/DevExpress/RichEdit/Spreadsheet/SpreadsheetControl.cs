// Stand-in for DevExpress XtraSpreadsheet's SpreadsheetControl: a plain grid over the active sheet of a workbook
// (the stand-in's DevExpress.Spreadsheet model), editing cells in place, loading and saving XLSX and exporting PDF.
// Written from the callers in this tree.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraSpreadsheet
{
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

    public class WorksheetBehaviorOptions
    {
        public DocumentCapability Delete { get; set; }
        public DocumentCapability Hide { get; set; }
        public DocumentCapability Insert { get; set; }
        public DocumentCapability Rename { get; set; }
    }

    public class SpreadsheetBehaviorOptions
    {
        public DocumentCapability Open { get; set; }
        public DocumentCapability Save { get; set; }
        public DocumentCapability SaveAs { get; set; }
        public WorksheetBehaviorOptions Worksheet { get; } = new WorksheetBehaviorOptions();
    }

    public class SpreadsheetSaveOptions
    {
        public string CurrentFileName { get; set; } = string.Empty;
    }

    public class SpreadsheetControlOptions
    {
        /// <summary>
        /// None of the behavior options is read in this stub, so a Disabled or Hidden capability
        /// has no effect; DevExpress applies them to its commands.
        /// </summary>
        public SpreadsheetBehaviorOptions Behavior { get; } = new SpreadsheetBehaviorOptions();
        public SpreadsheetSaveOptions Save { get; } = new SpreadsheetSaveOptions();
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
    }

    public class SpreadsheetControl : Control
    {
        private const int MinRows = 100, MinColumns = 26;
        private readonly DataGridView grid;
        private readonly Workbook workbook = new Workbook();
        private bool modified, showing;

        public SpreadsheetControl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersWidth = 56, BackgroundColor = SystemColors.Window,
            };
            grid.CellValueNeeded += (s, e) => e.Value = ActiveWorksheet.GetCell(e.RowIndex, e.ColumnIndex)?.DisplayText(Options.Culture);
            grid.CellValuePushed += (s, e) => ActiveWorksheet.SetValue(e.RowIndex, e.ColumnIndex, Parse(e.Value as string));
            grid.RowPostPaint += (s, e) => TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(CultureInfo.InvariantCulture), grid.Font,
                new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth - 4, e.RowBounds.Height), grid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            Controls.Add(grid);
            workbook.Changed += (s, e) =>
            {
                if (showing) return;
                Modified = true;
                ShowSheet();
            };
            workbook.BeforePrintSheet += (s, e) => BeforePrintSheet?.Invoke(this, e);
            ShowSheet();
        }

        [Browsable(false)]
        public IWorkbook Document => workbook;
        [Browsable(false)]
        public Worksheet ActiveWorksheet => workbook.Worksheets.ActiveWorksheet;
        public SpreadsheetControlOptions Options { get; } = new SpreadsheetControlOptions();
        public DocumentUnit Unit { get; set; } = DocumentUnit.Document;
        /// <summary>The bar manager whose menus the control would use.</summary>
        public object MenuManager { get; set; }
        public bool ReadOnly { get => grid.ReadOnly; set => grid.ReadOnly = value; }

        public BorderStyles BorderStyle
        {
            get => grid.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => grid.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public bool Modified
        {
            get => modified;
            set
            {
                if (modified == value) return;
                modified = value;
                ModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ModifiedChanged;
        public event EventHandler DocumentLoaded;
        public event EventHandler<BeforePrintSheetEventArgs> BeforePrintSheet;

        /// <summary>
        /// The format is always XLSX here, whatever the file's extension, while the DevExpress
        /// control picks the format from the extension.
        /// </summary>
        public void LoadDocument(string fileName)
        {
            using (var stream = File.OpenRead(fileName)) Load(stream, Spreadsheet.DocumentFormat.Xlsx, fileName);
        }

        public void LoadDocument(byte[] data, Spreadsheet.DocumentFormat format) => LoadDocument(new MemoryStream(data), format);

        public void LoadDocument(Stream stream, Spreadsheet.DocumentFormat format) => Load(stream, format, string.Empty);

        private void Load(Stream stream, Spreadsheet.DocumentFormat format, string fileName)
        {
            showing = true;
            try { workbook.LoadDocument(stream, format); }
            finally { showing = false; }
            Options.Save.CurrentFileName = fileName;
            grid.RowCount = 0;
            ShowSheet();
            Modified = false;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Saves to the current file, asking for one when there is none; false when nothing was saved.</summary>
        public bool SaveDocument()
        {
            if (string.IsNullOrEmpty(Options.Save.CurrentFileName)) return SaveDocumentAs();
            SaveDocument(Options.Save.CurrentFileName);
            return true;
        }

        public bool SaveDocumentAs()
        {
            using (var dialog = new SaveFileDialog { Filter = "Skoroszyt programu Excel (*.xlsx)|*.xlsx" })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return false;
                SaveDocument(dialog.FileName);
                return true;
            }
        }

        /// <summary>
        /// This always writes XLSX, while the DevExpress control chooses the format from the file
        /// name's extension.
        /// </summary>
        public void SaveDocument(string fileName) => SaveDocument(fileName, Spreadsheet.DocumentFormat.Xlsx);

        public void SaveDocument(string fileName, Spreadsheet.DocumentFormat format)
        {
            using (var stream = File.Create(fileName)) SaveDocument(stream, format);
            Options.Save.CurrentFileName = fileName;
        }

        public void SaveDocument(Stream stream, Spreadsheet.DocumentFormat format)
        {
            grid.EndEdit();
            workbook.SaveDocument(stream, format);
            Modified = false;
        }

        public void ExportToPdf(string fileName)
        {
            using (var stream = File.Create(fileName)) workbook.ExportToPdf(stream);
        }

        private void ShowSheet()
        {
            var sheet = ActiveWorksheet;
            // The grid shows only the used range plus one spare row and column, and at least 100
            // rows by 26 columns, whereas the DevExpress control shows a full worksheet.
            int columns = Math.Max(MinColumns, sheet.Columns.LastUsedIndex + 2), rows = Math.Max(MinRows, sheet.Rows.LastUsedIndex + 2);
            while (grid.ColumnCount < columns) grid.Columns.Add(References.ColumnName(grid.ColumnCount), References.ColumnName(grid.ColumnCount));
            if (grid.RowCount < rows) grid.RowCount = rows;
            grid.Invalidate();
        }

        /// <summary>A typed value: a number in the control's culture, else text.</summary>
        private object Parse(string text)
        {
            // Text that begins with "=" is stored as plain text, not as a formula, and nothing is
            // recalculated, unlike DevExpress, which evaluates formulas entered in cells.
            if (string.IsNullOrEmpty(text)) return null;
            if (double.TryParse(text, NumberStyles.Float, Options.Culture, out double number)) return number;
            return text;
        }
    }
}
