// Stand-in for DevExpress XtraPdfViewer's PdfViewer (and DevExpress.Pdf's printer settings): a control that opens a
// PDF file with iTextSharp (the LGPL port) and shows its page count and the text it can read from each page, plainly;
// it saves the file again and prints that text page by page. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Pdf;
using iTextSharp.text.pdf;

namespace DevExpress.Pdf
{
    public class PdfPrinterSettings
    {
        internal PdfPrinterSettings() : this(new PrinterSettings()) { }
        public PdfPrinterSettings(PrinterSettings settings) { Settings = settings; }

        public PrinterSettings Settings { get; }
        /// <summary>The pages to print, counted from 1 (all when empty).</summary>
        public int[] PageNumbers { get; set; } = new int[0];
    }
}

namespace DevExpress.XtraPdfViewer
{
    public enum PdfNavigationPaneVisibility { Default, Hidden, Expanded }
    public enum PdfZoomMode { Custom, ActualSize }

    /// <summary>
    /// Unlike the DevExpress control, which renders each page as it looks, nothing here draws a
    /// page: there is no page image, zoom or page navigation, only a label and a read-only text
    /// box.
    /// </summary>
    public class PdfViewer : UserControl
    {
        private readonly Label header = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
        private readonly TextBox pages = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private byte[] data;
        private List<string> pageTexts = new List<string>();

        public PdfViewer()
        {
            Controls.Add(pages);
            Controls.Add(header);
            Size = new Size(400, 500);
        }

        /// <summary>
        /// Both values are stored but never read by this stub, whereas the DevExpress control uses
        /// them to set up its navigation pane and its zoom.
        /// </summary>
        public PdfNavigationPaneVisibility NavigationPaneInitialVisibility { get; set; }
        public PdfZoomMode ZoomMode { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsDocumentOpened => data != null;
        public int PageCount => pageTexts.Count;
        private string DocumentFilePath { get; set; }

        public void LoadDocument(string fileName)
        {
            Open(File.ReadAllBytes(fileName));
            DocumentFilePath = fileName;
        }

        public void LoadDocument(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                Open(memory.ToArray());
            }
            DocumentFilePath = null;
        }

        private void Open(byte[] bytes)
        {
            var reader = new PdfReader(bytes);
            try { pageTexts = Enumerable.Range(1, reader.NumberOfPages).Select(p => PageText(reader, p)).ToList(); }
            finally { reader.Close(); }
            data = bytes;
            header.Text = "Stron: " + PageCount;
            pages.Text = string.Join(Environment.NewLine, pageTexts.Select((t, i) => "— " + (i + 1) + " —" + Environment.NewLine + t));
        }

        public void CloseDocument()
        {
            data = null;
            pageTexts = new List<string>();
            DocumentFilePath = null;
            header.Text = pages.Text = string.Empty;
        }

        public void SaveDocument(string fileName)
        {
            if (data == null) throw new InvalidOperationException("No document is open.");
            File.WriteAllBytes(fileName, data);
        }

        public void Print() => Print(new PdfPrinterSettings());

        /// <summary>
        /// Prints the text of the chosen pages, one page of the document on one sheet: its lines wrapped, in a font small
        /// enough for the whole text to fit.
        /// </summary>
        public void Print(PdfPrinterSettings settings)
        {
            if (data == null) return;
            var numbers = settings.PageNumbers != null && settings.PageNumbers.Length > 0 ? settings.PageNumbers.Where(n => n >= 1 && n <= PageCount).ToList() : Enumerable.Range(1, PageCount).ToList();
            int next = 0;
            using (var document = new PrintDocument { PrinterSettings = settings.Settings, DocumentName = DocumentFilePath ?? "PDF" })
            {
                document.PrintPage += (s, e) =>
                {
                    if (next < numbers.Count)
                    {
                        string text = pageTexts[numbers[next] - 1];
                        var font = new Font(FontFamily.GenericSansSerif, 10f);
                        while (font.Size > 1f && e.Graphics.MeasureString(text, font, e.MarginBounds.Width).Height > e.MarginBounds.Height)
                        {
                            float size = font.Size - 0.5f;
                            font.Dispose();
                            font = new Font(FontFamily.GenericSansSerif, size);
                        }
                        using (font) e.Graphics.DrawString(text, font, Brushes.Black, e.MarginBounds);
                    }
                    next++;
                    e.HasMorePages = next < numbers.Count;
                };
                document.Print();
            }
        }

        /// <summary>The strings shown by a page's text operators, a line for each text line (simple fonts only).</summary>
        private static string PageText(PdfReader reader, int page)
        {
            byte[] content;
            try { content = reader.GetPageContent(page); }
            catch (Exception) { return string.Empty; }
            var text = new StringBuilder();
            var bytes = new List<byte>();
            var encoding = Encoding.GetEncoding(1250);
            for (int i = 0; i < content.Length; i++)
            {
                byte b = content[i];
                if (b == '(')
                {
                    int depth = 1;
                    for (i++; i < content.Length && depth > 0; i++)
                    {
                        byte c = content[i];
                        if (c == '\\' && i + 1 < content.Length)
                        {
                            byte n = content[++i];
                            if (n >= '0' && n <= '7')
                            {
                                int value = n - '0';
                                for (int k = 0; k < 2 && i + 1 < content.Length && content[i + 1] >= '0' && content[i + 1] <= '7'; k++) value = value * 8 + content[++i] - '0';
                                bytes.Add((byte)value);
                            }
                            else bytes.Add(n == 'n' ? (byte)'\n' : n == 'r' ? (byte)'\r' : n == 't' ? (byte)'\t' : n);
                            continue;
                        }
                        if (c == '(') depth++;
                        if (c == ')' && --depth == 0) break;
                        bytes.Add(c);
                    }
                    text.Append(encoding.GetString(bytes.ToArray()));
                    bytes.Clear();
                }
                else if ((b == 'T' && i + 1 < content.Length && (content[i + 1] == '*' || content[i + 1] == 'd' || content[i + 1] == 'D')) || b == '\'')
                {
                    if (text.Length > 0 && text[text.Length - 1] != '\n') text.Append('\n');
                }
                else if (b == 'E' && i + 1 < content.Length && content[i + 1] == 'T')
                {
                    if (text.Length > 0 && text[text.Length - 1] != '\n') text.Append('\n');
                }
            }
            return text.ToString().Replace("\n", Environment.NewLine);
        }
    }
}
