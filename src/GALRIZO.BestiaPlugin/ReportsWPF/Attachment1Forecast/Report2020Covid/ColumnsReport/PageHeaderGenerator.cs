/*
 * Turns a PageHeader value into XML for a report table. A page-specific PageHeaderCellsGenerator
 * is passed in or chosen by the factory method, and it supplies column widths, value cells or
 * header cells. GetXml converts these through the IGeneratorCommonHelper set in the constructor.
 * For header cells, GetXml groups cells into rows by RowIndex and renders titles from text,
 * upper-index and footnote elements. Word output keeps span placeholders and marks merges with an
 * attribute, while other output drops placeholders and passes the row span itself.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    public class PageHeaderGenerator
    {
        /// <summary>
        /// Set only by the public constructor, which chains the private parameterless one.
        /// </summary>
        private IGeneratorCommonHelper Generator;
        private PlaningDocumentModel Document;
        private WpfReportOptions Options;

        private PageHeaderGenerator() { }

        public PageHeaderGenerator(IGeneratorCommonHelper generator, PlaningDocumentModel document, WpfReportOptions options) : this()
        {
            Generator = generator;
            Document = document;
            Options = options;
        }

        public IEnumerable<XElement> GetColumns(PageHeader pageHeader, PageHeaderCellsGenerator pageHeaderCellsGenerator = null)
        {
            // If no generator is passed, one is chosen from pageHeader. A page with no case gives
            // null, so the method then returns null rather than an empty list.
            if (pageHeaderCellsGenerator.IsNull())
                pageHeaderCellsGenerator = GetPageHeaderCellsGenerator(pageHeader);

            return pageHeaderCellsGenerator.IsNotNull() ? GetXml(pageHeaderCellsGenerator.GetColumns(Document, Options)) : null;
        }

        public IEnumerable<XElement> GetValuesCells(PageHeader pageHeader, PageHeaderCellsGenerator pageHeaderCellsGenerator = null)
        {
            if (pageHeaderCellsGenerator.IsNull())
                pageHeaderCellsGenerator = GetPageHeaderCellsGenerator(pageHeader);

            return pageHeaderCellsGenerator.IsNotNull() ? GetXml(pageHeaderCellsGenerator.GetValueCells(Document, Options)) : null;
        }

        public IEnumerable<XElement> GetHeaderCells(PageHeader pageHeader, PageHeaderCellsGenerator pageHeaderCellsGenerator = null)
        {
            if (pageHeaderCellsGenerator.IsNull())
                pageHeaderCellsGenerator = GetPageHeaderCellsGenerator(pageHeader);

            // Header cells need no Document. A generator passed in by the caller must already have
            // any flags set, such as the page-10 section visibility.
            return pageHeaderCellsGenerator.IsNotNull() ? GetXml(pageHeaderCellsGenerator.GetHeaderCells()) : null;
        }

        /// <summary>
        /// Only Page1 to Page10 have generators; any other value returns null.
        /// </summary>
        public PageHeaderCellsGenerator GetPageHeaderCellsGenerator(PageHeader pageHeader)
        {
            switch (pageHeader)
            {
                case PageHeader.Page1: return new ColumnsReport.PageHeaderCellsGenerator_Page01();
                case PageHeader.Page2: return new ColumnsReport.PageHeaderCellsGenerator_Page02();
                case PageHeader.Page3: return new ColumnsReport.PageHeaderCellsGenerator_Page03();
                case PageHeader.Page4: return new ColumnsReport.PageHeaderCellsGenerator_Page04();
                case PageHeader.Page5: return new ColumnsReport.PageHeaderCellsGenerator_Page05();
                case PageHeader.Page6: return new ColumnsReport.PageHeaderCellsGenerator_Page06();
                case PageHeader.Page7: return new ColumnsReport.PageHeaderCellsGenerator_Page07();
                case PageHeader.Page8: return new ColumnsReport.PageHeaderCellsGenerator_Page08();
                case PageHeader.Page9: return new ColumnsReport.PageHeaderCellsGenerator_Page09();
                // Section 11 follows ShowEOP when PrinterSettings exists and is otherwise hidden.
                // Section 12 shows for any non-zero legal-basis code, the same code that chooses
                // the section-16 text. Document.Header must not be null here.
                case PageHeader.Page10: return new ColumnsReport.PageHeaderCellsGenerator_Page10() { Section11Visiblity = Document.PrinterSettings.IsNotNull() ? Document.PrinterSettings.Wpf.ShowEOP.BoolValue : false, Section12Visiblity = Document.Header.PodstawaPrawnaProcNaprawczejWPF != 0 };
            }

            return null;
        }

        private IEnumerable<XElement> GetXml(IEnumerable<PageColumn> columns)
        {
            var LXe = new List<XElement>();

            foreach (var col in columns)
            {
                // One width element per column, in input order.
                var Xcol = Generator.CreateWordColumnWidth(col.Width);

                LXe.Add(Xcol);
            }

            return LXe;
        }

        
        /// <summary>
        /// Tworzy listę wierszy - XElement w oparciu o listę obiektów PageHeaderCell
        /// </summary>
        /// <param name="cells">Lista obiektów zawierających informacje o komórkach nagłówkowych w raportach 2020 COVID</param>
        /// <returns>Lista wierszy z XML</returns>
        private IEnumerable<XElement> GetXml(IEnumerable<PageHeaderCell> cells)
        {
            // Word output keeps Span placeholders, passes row span 0 and relies on the attribute
            // added below. Other output drops the placeholders and passes RowSpan instead.
            bool IsWordFormat = Generator is XmlGeneratorCommonHelper;
            var LX = new List<XElement>();

            if (cells.IsNotNull())
            {
                // Starting at -1 makes the first cell always open a row. Cells must arrive sorted
                // by RowIndex. Page 10 with rows 0-3 gives four row elements, and skipped row
                // numbers create no empty rows.
                int rowIndex = -1;
                XElement XRow = null;

                foreach (var cell in cells)
                {
                    if (rowIndex < cell.RowIndex)
                    {
                        XRow = Generator.CreateRow();
                        LX.Add(XRow);
                        rowIndex = cell.RowIndex;
                    }

                    // Wycina wiersze typu Span, jeżeli nie jest to raport Word
                    if (IsWordFormat || (cell.RowSpanType != TableRowSpanType.Span))
                    {
                        // For example, the "Wyszczególnienie" cell with RowSpan 3 gets 3 in
                        // non-Word output and 0 in Word output.
                        var XCell = Generator.CreateColumn(string.Empty, cell.Format, (IsWordFormat ? 0 : cell.RowSpan), cell.ColSpan);

                        if (cell.Title.IsNotNull())
                        {
                            var XPar = Generator.CreateParagraph(string.Empty, cell.Format);
                            var textFormat = cell.Format;
                            // The clone keeps bold off the shared format used by other cells. Bold
                            // applies only to Text elements, since the upper index uses the
                            // original format.
                            if (cell.Title.IsBold)
                            {
                                textFormat = (TableColumnFormatOptions)cell.Format.Clone();
                                textFormat.IsBold = true;
                            }

                            // Title elements are rendered in the order they were added. The title
                            // text comes first and any footnote follows.
                            foreach (var title in cell.Title)
                            {
                                if (title.Type == PageHeaderCellTitleElementType.Text)
                                    XPar.Add(Generator.CreateFragment(title.Value, textFormat));
                                else if(title.Type == PageHeaderCellTitleElementType.UpperX)
                                    XPar.Add(Generator.CreateUpperIndex(title.Value, cell.Format));
                                else if(title.Type == PageHeaderCellTitleElementType.Footnote)
                                    XPar.Add(Generator.CreateIndex(title.Value.ToInt()));
                            }

                            XCell.Add(XPar);
                        }

                        // Oznaczenie tabeli specjalnym atrybutem, jako informacja dla Word,
                        // że dany wiersz ma być niezależny od pozostałych tzn. nie może być łamany na part page

                        if (cell.RowSpanType != TableRowSpanType.None)
                            XCell.Add(new XAttribute(cell.RowSpanType.GetDescription(), "tak"));

                        // In non-Word output, Span cells never reach this point, so only Start
                        // cells carry the attribute.
                        XRow.Add(XCell);
                    }
                }
            }

            // Null cells give an empty list.
            return LX;
        }

        
    }
}
