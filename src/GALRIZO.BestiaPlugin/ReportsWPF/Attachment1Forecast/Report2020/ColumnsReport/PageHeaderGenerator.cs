/*
 * Turns a page's header description into XML through an IGeneratorCommonHelper. Each public Get
 * method takes a cells generator or, when none is passed, builds one for the PageHeader. It
 * returns null if that gives nothing, and otherwise passes the generator's columns, value cells or
 * header cells to one of the two GetXml overloads. Columns become one width element each; header
 * and value cells become row elements holding column elements, with Word and OpenOffice output
 * handling row spans differently. The Document and Options given to the constructor are used for
 * every call.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport
{
    public class PageHeaderGenerator
    {
        private IGeneratorCommonHelper Generator;
        private PlaningDocumentModel Document;
        private WpfReportOptions Options;
        private PageHeaderGenerator()
        {
        }

        public PageHeaderGenerator(IGeneratorCommonHelper generator, PlaningDocumentModel document, WpfReportOptions options)
            :this()
        {
            this.Generator = generator;
            this.Document = document;
            this.Options = options;
        }

        public IEnumerable<XElement> GetColumns(PageHeader pageHeader, PageHeaderCellsGenerator pageHeaderCellsGenerator = null)
        {
            // A generator passed in is used as given; otherwise one is made from pageHeader. Pages
            // without a case give null, and the method then returns null rather than an empty
            // sequence.
            if (pageHeaderCellsGenerator.IsNull())
            {
                pageHeaderCellsGenerator = this.GetPageHeaderCellsGenerator(pageHeader);
            }
            if (pageHeaderCellsGenerator.IsNotNull())
            {
                return this.GetXml(pageHeaderCellsGenerator.GetColumns(this.Document, this.Options));
            }
            return null;
        }

        public IEnumerable<XElement> GetValuesCells(PageHeader pageHeader, PageHeaderCellsGenerator pageHeaderCellsGenerator = null)
        {
            if (pageHeaderCellsGenerator.IsNull())
            {
                pageHeaderCellsGenerator = this.GetPageHeaderCellsGenerator(pageHeader);
            }
            if (pageHeaderCellsGenerator.IsNotNull())
            {
                return this.GetXml(pageHeaderCellsGenerator.GetValueCells(this.Document, this.Options));
            }
            return null;
        }

        public IEnumerable<XElement> GetHeaderCells(PageHeader pageHeader, PageHeaderCellsGenerator pageHeaderCellsGenerator = null)
        {
            if (pageHeaderCellsGenerator.IsNull())
            {
                pageHeaderCellsGenerator = this.GetPageHeaderCellsGenerator(pageHeader);
            }
            if (pageHeaderCellsGenerator.IsNotNull())
            {
                return this.GetXml(pageHeaderCellsGenerator.GetHeaderCells());
            }
            return null;
        }

        /// <summary>
        /// Returns a new instance on every call, or null for any PageHeader without a case.
        /// </summary>
        public PageHeaderCellsGenerator GetPageHeaderCellsGenerator(PageHeader pageHeader)
        {
            switch (pageHeader)
            {
                case PageHeader.Page1:
                    return new PageHeaderCellsGenerator_Page01();
                case PageHeader.Page2:
                    return new PageHeaderCellsGenerator_Page02();
                case PageHeader.Page3:
                    return new PageHeaderCellsGenerator_Page03();
                case PageHeader.Page4:
                    return new PageHeaderCellsGenerator_Page04();
                case PageHeader.Page5:
                    return new PageHeaderCellsGenerator_Page05();
                case PageHeader.Page6:
                    return new PageHeaderCellsGenerator_Page06();
                case PageHeader.Page7:
                    return new PageHeaderCellsGenerator_Page07();
                case PageHeader.Page8:
                    return new PageHeaderCellsGenerator_Page08();
                case PageHeader.Page9:
                    return new PageHeaderCellsGenerator_Page09();
                case PageHeader.Page10:
                    // Page 10 takes two flags from the document. Section11Visiblity copies ShowEOP
                    // when PrinterSettings is present and is false otherwise. Section12Visiblity
                    // is true for any nonzero PodstawaPrawnaProcNaprawczejWPF.
                    return new PageHeaderCellsGenerator_Page10
                        {
                            Section11Visiblity = this.Document.PrinterSettings.IsNotNull() ? this.Document.PrinterSettings.Wpf.ShowEOP.BoolValue : false,
                            Section12Visiblity = this.Document.Header.PodstawaPrawnaProcNaprawczejWPF == 0 ? false : true
                        };
                default:
                    return null;
            }
        }

        private IEnumerable<XElement> GetXml(IEnumerable<PageColumn> columns)
        {
            List<XElement> row = new List<XElement>();
            // One width element per column, in the order the generator yields them.
            foreach (var col in columns)
            {
                var xml = this.Generator.CreateWordColumnWidth(col.Width);
                row.Add(xml);
            }
            return row;
        }

        private IEnumerable<XElement> GetXml(IEnumerable<PageHeaderCell> cells)
        {
            // OpenOffice output is chosen by the helper's runtime type, not by an option.
            bool isOpenOffice = this.Generator is XmlGeneratorCommonHelper;
            List<XElement> rows = new List<XElement>();
            if (cells.IsNotNull())
            {
                // Starting at -1 makes the first cell always open a row, so curRow is set before
                // it is used. A new row opens only when RowIndex rises above the last one. Cells
                // with RowIndex 0,0,1,1,2 give three rows; a skipped index (0 then 2) gives no
                // empty row; and a lower index after a higher one is appended to the current row.
                int prevRow = -1;
                XElement curRow = null;
                foreach (var cell in cells)
                {
                    if (prevRow < cell.RowIndex)
                    {
                        curRow = this.Generator.CreateRow();
                        rows.Add(curRow);
                        prevRow = cell.RowIndex;
                    }
                    // Word output drops Span placeholders because the Start cell's RowSpan already
                    // merges them. OpenOffice output keeps every cell, passes a row span of 0 and
                    // leaves merging to the attribute added below.
                    if (isOpenOffice || cell.RowSpanType != TableRowSpanType.Span)
                    {

                        var xmlCol = this.Generator.CreateColumn(string.Empty, cell.Format, isOpenOffice ? 0 : cell.RowSpan, cell.ColSpan, 0);
                        if (cell.Title.IsNotNull())
                        {
                            var paragraph = this.Generator.CreateParagraph(string.Empty, cell.Format);
                            var textFormat = cell.Format;
                            // The format is cloned before IsBold is set because page generators
                            // share one format object across all cells; setting it in place would
                            // change it for every cell that shares it.
                            if (cell.Title.IsBold)
                            {
                                textFormat = (Utils.TableColumnFormatOptions)cell.Format.Clone();
                                textFormat.IsBold = true;
                            }
                            foreach (var cellPart in cell.Title)
                            {
                                if (cellPart.Type == PageHeaderCellTitleElementType.Text)
                                {
                                    paragraph.Add(this.Generator.CreateFragment(cellPart.Value, textFormat));
                                }
                                else if (cellPart.Type == PageHeaderCellTitleElementType.UpperX)
                                {
                                    // Upper indexes use the unbolded cell format, and footnotes
                                    // pass only the value converted by ToInt.
                                    paragraph.Add(this.Generator.CreateUpperIndex(cellPart.Value, cell.Format));
                                }
                                else if (cellPart.Type == PageHeaderCellTitleElementType.Footnote)
                                {
                                    paragraph.Add(this.Generator.CreateIndex(cellPart.Value.ToInt()));
                                }
                            }
                            xmlCol.Add(paragraph);
                        }

                        // Start and Span cells both get an attribute named after the RowSpanType
                        // description, with the value "tak". Span cells only reach this point on
                        // the OpenOffice path.
                        if (cell.RowSpanType != TableRowSpanType.None)
                        {
                            xmlCol.Add(new XAttribute(cell.RowSpanType.GetDescription().ToString(), "tak"));
                        }

                        curRow.Add(xmlCol);
                    }
                }
            }
            // When cells is null the result is an empty list, not null.
            return rows;
        }
    }
}
