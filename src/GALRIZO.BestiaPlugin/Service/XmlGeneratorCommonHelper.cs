/*
 * Builds the LINQ to XML pieces of a document markup: tables, rows, cells, text fragments,
 * paragraphs, page and section breaks, footnotes and attachment islands. Element names go through
 * VELVENEXElementGenerator.N, while attribute names are plain XNames. A caller typically creates a
 * table with CreateTable or CreateWordTable, adds rows from CreateRow, and fills them with cells
 * from the CreateColumn overloads. Most cell overloads build a style list with
 * GetColumnCommonAttribute, then AddAttributeWithFormatText splits that list between the cell and
 * its text fragment. FontSize is instance state: it replaces any requested font size that is zero
 * or negative.
 */
using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using GALRIZO.BestiaPlugin.Service.LegalActXml;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;

namespace GALRIZO.BestiaPlugin.Service
{
    public class XmlGeneratorCommonHelper : IGeneratorCommonHelper
    {
        /// <summary>
        /// Fallback size used by GetFontSize whenever a caller passes zero or less, so changing it
        /// affects every later cell or fragment built without an explicit size.
        /// </summary>
        public int FontSize { get; set; } = 9;

        public XmlGeneratorCommonHelper()
        {
            ShouldAddWordColumnWidht = true;
        }
        /// <summary>
        /// Adds separator between structures
        /// </summary>
        public bool IsAddPageBreakEnabled => false;

        public XElement CreateColumn()
        {
            return new XElement(VELVENEXElementGenerator.N("komorka"));
        }

        public XElement AddElementBold(string value)
        {
            return new XElement(VELVENEXElementGenerator.N("fragment"), GetStyleTextBold()) { Value = value };
        }

        public XAttribute GetIdAttribute(string value = null)
        {
            // A null or empty value is replaced by GenerateId called on an empty string, so
            // CreateTable and CreateWordTable each get an id without the caller supplying one.
            return new XAttribute(XName.Get("id"), value.IsNotNullOrEmpty() ? value : string.Empty.GenerateId());
        }

        public XAttribute GetStyleTextRight()
        {
            // The three alignment helpers share the attribute name "wyrownanie". LINQ to XML
            // rejects a second attribute with the same name on one element, so add only one
            // alignment per element.
            return new XAttribute(XName.Get("wyrownanie"), HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right));
        }

        public XAttribute GetStyleTextCentre()
        {
            return new XAttribute(XName.Get("wyrownanie"), HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center));
        }

        public XAttribute GetStyleTextLeft()
        {
            return new XAttribute(XName.Get("wyrownanie"), HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left));
        }

        public List<XAttribute> GetStyleBorderTextRight()
        {
            // GetStyleBorderSolid builds a new list on each call, so appending the alignment here
            // does not affect other callers.
            List<XAttribute> list = GetStyleBorderSolid();
            list.Add(GetStyleTextRight());
            return list;
        }

        public List<XAttribute> GetStyleBorderSolid()
        {
            // Passes a freshly constructed Borders, so which sides are drawn depends on that
            // type's default flags.
            return GetStyleBorder(new Borders());
        }

        public List<XAttribute> GetStyleBorder(Borders borders)
        {
            // Returns four attributes in the order top, right, bottom, left. Each side's bool
            // becomes a BooleanValues through GetBoolenValues before the side-specific helper
            // formats it.
            return new List<XAttribute>
            {
                new XAttribute(XName.Get("obramowanie-gorne"), TableCellBorderTopAttribute.GetValue(GetBoolenValues(borders.Top))),
                new XAttribute(XName.Get("obramowanie-prawe"), TableCellBorderRightAttribute.GetValue(GetBoolenValues(borders.Right))),
                new XAttribute(XName.Get("obramowanie-dolne"), TableCellBorderBottomAttribute.GetValue(GetBoolenValues(borders.Bottom))),
                new XAttribute(XName.Get("obramowanie-lewe"), TableCellBorderLeftAttribute.GetValue(GetBoolenValues(borders.Left)))
            };
        }

        private EnumerationsXML.BooleanValues GetBoolenValues(bool showBorder)
        {
            return showBorder ? EnumerationsXML.BooleanValues.True : EnumerationsXML.BooleanValues.False;
        }

        public XAttribute GetColspan(int value)
        {
            // The value is written as given. The callers in this class add it only when the span
            // is greater than zero.
            return new XAttribute(XName.Get("scal-poziomo"), value);
        }

        public XElement CreateRow()
        {
            return new XElement(VELVENEXElementGenerator.N("wiersz"));
        }

        public XElement CreateRowWordColumnDivid()
        {
            return new XElement(VELVENEXElementGenerator.N("kolumny-podzial"));
        }

        public XElement CreateColumn(string value, List<XAttribute> style)
        {
            var column = CreateColumn();
            column = AddAttributeWithFormatText(value, style, column);
            return column;
        }

        /// <summary>
        /// Builds an attachment with a generated id, header and title flags set to "tak" and
        /// hyperlink set to "nie", wrapping one island of type "lws". For example, elementNumber
        /// "3" gives number 3 and name "Zalacznik3.lws".
        /// </summary>
        public XElement GetAttachmentIslandForExcel(string elementNumber)
        {
            var attachmentIsland = new XElement(VelvenexXMLElements.VELVENEXElementGenerator.N("zalacznik"),
                new XAttribute("id", string.Empty.GenerateId())
                );
            attachmentIsland.Add(CreateXAttribute.GetHeaderAttribute("tak"));
            attachmentIsland.Add(CreateXAttribute.GetHiperLinkAttribute("nie"));
            attachmentIsland.Add(CreateXAttribute.GetTitleAttribute("tak"));
            var island = new XElement(VELVENEXElementGenerator.N("wyspa"));
            island.Add(CreateXAttribute.GetTypeAttribute("lws"));
            island.Add(CreateXAttribute.GetNumberAttribute(elementNumber));
            island.Add(CreateXAttribute.GetNameAttribute($"Zalacznik{elementNumber}.lws"));
            attachmentIsland.Add(island);
            return attachmentIsland;
        }

        public XElement CreateColumn(List<XAttribute> style)
        {
            var column = CreateColumn();
            // An empty value means no fragment is created, so every style, bold and font size
            // included, lands on the cell itself.
            column = AddAttributeWithFormatText(string.Empty, style, column);
            return column;
        }

        public XAttribute GetTextSizeAttribute(int value)
        {
            return new XAttribute(XName.Get("rozmiar-czcionki"), value);
        }

        /// <summary>
        /// Puts non-empty text in a child fragment and moves bold and font size onto that fragment;
        /// all other styles go on the cell. For example, value "12" with four borders, font size 9
        /// and centre alignment gives a cell with the borders and alignment and a fragment "12"
        /// with size 9. With null or empty text there is no fragment, so everything stays on the
        /// cell.
        /// </summary>
        public XElement AddAttributeWithFormatText(string value, List<XAttribute> styles, XElement column)
        {
            XElement fragment = null;

            if (value.IsNotNullOrEmpty())
            {
                fragment = CreateFragment(value);
            }
            foreach (var style in styles)
            {
                if (fragment.IsNotNull() && style.Name == "wytluszczenie")
                {
                    // A new bold attribute with the true value is added rather than the incoming
                    // one.
                    fragment.Add(GetStyleTextBold());
                }
                else if (fragment.IsNotNull() && style.Name == "rozmiar-czcionki")
                {
                    fragment.Add(style);
                }
                else
                {
                    column.Add(style);
                }
            }
            if (fragment.IsNotNull())
            {
                // The fragment is appended after the loop, so the cell's attributes are all in
                // place before its text content.
                column.Add(fragment);
            }
            return column;
        }

        public XAttribute GetStyleTextBold()
        {
            return new XAttribute(XName.Get("wytluszczenie"), EnumerationsXML.BooleanValues.True.GetDescription());
        }

        public XAttribute GetStyleWidth(double width)
        {
            // The "0.##" format keeps at most two decimals and drops trailing zeros, so 12.345
            // gives "12.35" and 10 gives "10". It uses the current culture's decimal separator.
            return new XAttribute(XName.Get("szerokosc"), string.Format("{0:0.##}", width));
        }

        public XAttribute GetCellSpacing(int value = 0)
        {
            return new XAttribute(XName.Get("szerokosc-krawedzi"), value);
        }

        public XAttribute GetIndentation(int value = 0)
        {
            return new XAttribute(XName.Get("odleglosc-akapitu"), value);
        }

        public XAttribute GetTableStyleBorderNone()
        {
            return new XAttribute(XName.Get("obramowanie"), TableBorderAttribute.GetValue(EnumerationsXML.BooleanValues.False));
        }

        public XAttribute GetTableStyleBorderSolid()
        {
            return new XAttribute(XName.Get("obramowanie"), TableBorderAttribute.GetValue(EnumerationsXML.BooleanValues.True));
        }

        public XElement CreateTable()
        {
            // Table defaults are a generated id, zero indentation, zero cell spacing, a solid
            // border and centred alignment. CreateWordTable below differs only in element name and
            // in having no alignment.
            var tableElement = new XElement(VELVENEXElementGenerator.N("tabela"),
                GetIdAttribute(), GetIndentation(), GetCellSpacing(), GetTableStyleBorderSolid(), GetStyleTextCentre());
            return tableElement;
        }
        public XElement CreateWordTable()
        {
            var tableElement = new XElement(VELVENEXElementGenerator.N("tabela-word"),
                GetIdAttribute(), GetIndentation(), GetCellSpacing(), GetTableStyleBorderSolid());
            return tableElement;
        }
        public XElement CreateWordColumnWidth(double width)
        {
            // The width is element content rather than an attribute, and it is not rounded the way
            // GetStyleWidth rounds it.
            return new XElement(VELVENEXElementGenerator.N("kolumna-szerokosc"), width);
        }
        public XElement CreateNewLine()
        {
            return new XElement(VELVENEXElementGenerator.N("nl"));
        }

        public XAttribute GetRowspan(int value)
        {
            return new XAttribute(XName.Get("scal-pionowo"), value);
        }

        /// <summary>
        /// A null or empty title leaves the paragraph holding only the table. Otherwise a bold
        /// fragment with the title comes before the table.
        /// </summary>
        public XElement WrapTableReportInContainerWithReportTitle(XElement table, string reportHeaderTitle)
        {
            var header = new XElement(VELVENEXElementGenerator.N("akapit"));
            if (!string.IsNullOrEmpty(reportHeaderTitle))
            {
                var textColumn = AddElementBold(reportHeaderTitle);
                header.Add(textColumn);
            }

            header.Add(table);
            return header;
        }

        public XElement CreateTableReportTitle(string reportHeaderTitle)
        {
            // Same as WrapTableReportInContainerWithReportTitle without the table, so an empty
            // title yields an empty paragraph.
            var header = new XElement(VELVENEXElementGenerator.N("akapit"));
            if (!string.IsNullOrEmpty(reportHeaderTitle))
            {
                var textColumn = AddElementBold(reportHeaderTitle);
                header.Add(textColumn);
            }

            return header;
        }
        public XElement WrapTableReportInContainerWithBreakLine(XElement table)
        {
            // The new-line element goes in first, so the table starts on a fresh line inside the
            // paragraph.
            var newLineTable = new XElement(VELVENEXElementGenerator.N("akapit"));
            newLineTable.Add(new XElement(VELVENEXElementGenerator.N("nl")));
            newLineTable.Add(table);
            return newLineTable;
        }

        public XElement AddNewSectionElement(OrientationValues isLandscape)
        {
            var sectionDivideElement = new XElement(VELVENEXElementGenerator.N("podzial-strony"));
            // The orientation text comes from the enum value's description.
            sectionDivideElement.Add(new XAttribute(XName.Get("orientacja"), isLandscape.GetDescription()));
            return sectionDivideElement;
        }

        public XElement CreateColumnWithBorder(string value, bool isBold, CellTextAligment cellTextAligment, double width = 0)
        {
            // Uses default Borders and font size 0, so the cell gets the FontSize property value.
            var columnValues = GetColumnCommonAttribute(isBold, cellTextAligment);

            return CreateColumn(value, columnValues);
        }
        public XElement CreateColumnWithBorderCellSpan(string value, bool isBold, CellTextAligment cellTextAligment, int cellSpan, double width = 0)
        {
            var columnValues = GetColumnCommonAttribute(isBold, cellTextAligment);
            // A span of zero or less adds no merge attribute.
            if (cellSpan > 0)
            {
                columnValues.Add(GetColspan(cellSpan));
            }

            return CreateColumn(value, columnValues);
        }
        public XElement CreateColumn(string text, TableColumnFormatOptions options, int rowSpan = 0, int colSpan = 0, double width = 0)
        {
            // Every formatting choice comes from options. A rowSpan or colSpan of zero leaves that
            // merge attribute off.
            var columnCommon = GetColumnCommonAttribute(options.IsBold, options.CellTextAligment, options.Borders, colSpan, rowSpan, options.FontSize, width);
            return CreateColumn(text, columnCommon);
        }
        public XElement CreateWordColumnRowSpan(string columnText, TableColumnFormatOptions options, int rowSpan, TableRowSpanType type, double width = 0)
        {
            // Numeric spans are fixed at 0 here. Instead, a type other than None adds a flag
            // attribute named by the type's description and set to true.
            var columnCommon = GetColumnCommonAttribute(options.IsBold, options.CellTextAligment, options.Borders, 0, 0, options.FontSize, width);
            if (type != TableRowSpanType.None)
            {
                columnCommon.Add(new XAttribute(XName.Get(type.GetDescription()), EnumerationsXML.BooleanValues.True.GetDescription()));
            }
            return CreateColumn(columnText, columnCommon);
        }

        private List<XAttribute> GetColumnCommonAttribute(TableColumnFormatOptions options, double width = 0)
        {
            return GetColumnCommonAttribute(options.IsBold, options.CellTextAligment, options.Borders, 0, 0, options.FontSize, width);
        }

        private List<XAttribute> GetColumnCommonAttribute(bool isBold, CellTextAligment cellTextAligmentm)
        {
            // Passing font size 0 makes GetFontSize fall back to the FontSize property.
            return GetColumnCommonAttribute(isBold, cellTextAligmentm, new Borders(), 0, 0, 0);
        }

        /// <summary>
        /// Builds the style list in this order: borders, font size, bold, width, alignment,
        /// rowspan, colspan. For example, bold, Center, cellSpan 2, fontSize 0 and FontSize 9 give
        /// four border attributes, rozmiar-czcionki 9, wytluszczenie, centred wyrownanie and
        /// scal-poziomo 2.
        /// </summary>
        private List<XAttribute> GetColumnCommonAttribute(bool isBold, CellTextAligment cellTextAligment, Borders borders, int cellSpan, int rowspan, int fontSize, double width = 0)
        {
            var style = new List<XAttribute>();
            style.AddRange(GetStyleBorder(borders));
            var fontsizeValue = GetFontSize(fontSize);
            style.Add(GetTextSizeAttribute(fontsizeValue));
            if (isBold)
            {
                style.Add(GetStyleTextBold());
            }

            if (width > 0)
            {
                style.Add(GetStyleWidth(width));
            }
            // Alignment values other than Center, Left and Right add no alignment attribute.
            switch (cellTextAligment)
            {
                case CellTextAligment.Center:
                    style.Add(GetStyleTextCentre());
                    break;
                case CellTextAligment.Left:
                    style.Add(GetStyleTextLeft());
                    break;
                case CellTextAligment.Right:
                    style.Add(GetStyleTextRight());
                    break;
            }
            if (rowspan > 0)
            {
                style.Add(GetRowspan(rowspan));
            }
            if (cellSpan > 0)
            {
                style.Add(GetColspan(cellSpan));
            }

            return style;
        }

        private int GetFontSize(int fontsize)
        {
            // Only positive sizes are kept, so 0 or -1 both become FontSize.
            if (fontsize > 0)
            {
                return fontsize;
            }

            return FontSize;
        }

        /// <summary>
        /// Builds a header row numbering the columns with centred cells at font size 8.
        /// </summary>
        public XElement GetColumsNumbers(int columnsInTable)
        {
            var options = TableColumnFormatOptions.GetColumnCenter();
            options.FontSize = 8;
            var row = CreateRow();
            // The bound is raised by one so the loop runs from 1 to the original count inclusive:
            // 3 gives cells "1", "2" and "3". Zero or a negative count gives an empty row.
            columnsInTable++;
            for (var i = 1; i < columnsInTable; i++)
            {
                row.Add(CreateColumn(i.ToString(), options));
            }
            return row;
        }

        internal void InsertLandscapeBreakPageAfterAttachmentTitle(XElement attachment)
        {
            // Swaps the title's existing page break for a landscape section break. The title must
            // already contain a page-break element, because Remove is called on the result of
            // Element without a null check.
            var attachmentTitle = attachment.Element(VELVENEXElementGenerator.N("tytul"));
            if (attachmentTitle != null)
            {
                attachmentTitle.Element(VELVENEXElementGenerator.N("podzial-strony")).Remove();
                attachmentTitle.Add(AddNewSectionElement(OrientationValues.Landscape));
            }
        }

        /// <summary>
        /// The section break is appended at the end of the container, after any content already
        /// there.
        /// </summary>
        public void AddSectionPage(XElement reportContainer, OrientationValues orientation)
        {
            var orientationValue = AddNewSectionElement(orientation);
            reportContainer.Add(orientationValue);
        }

        public XElement CreateNewLineElement()
        {
            return new XElement(VELVENEXElementGenerator.N("nl"));
        }

        public XElement CreatePageDivide()
        {
            // The page break is wrapped in a paragraph and carries no orientation, unlike
            // AddNewSectionElement.
            var container = new XElement(VELVENEXElementGenerator.N("akapit"));
            var element = new XElement(VELVENEXElementGenerator.N("podzial-strony"));
            container.Add(element);
            return container;
        }

        public XElement CreateIndex(int n)
        {
            // The footnote marker shows the number followed by ")" and also carries it as nr, so 4
            // gives text "4)" with nr="4".
            return new XElement(VELVENEXElementGenerator.N("przypis"),
                new object[] { n.ToString() + ")",
                new XAttribute(XName.Get("nr"), n.ToString()) });
        }
        public XElement CreateIndex(int number, string hash)
        {
            // Produces the same element as CreateIndex(number).
            return CreateIndex(number);
        }

        public XElement CreateUpperIndex(string text, TableColumnFormatOptions options = null)
        {
            // Builds a normal fragment and then flags it as superscript, so font size and bold
            // follow the same rules as CreateFragment.
            var fragment = CreateFragment(text, options);
            fragment.Add(new XAttribute(XName.Get("indeks-gorny"), EnumerationsXML.BooleanValues.True.GetDescription()));
            return fragment;
        }

        /// <summary>
        /// With null options the fragment holds only the text. With options, the font size comes
        /// from GetFontSize, so an options size of 0 with FontSize 9 writes rozmiar-czcionki 9. The
        /// size is skipped only when the FontSize property itself is 0.
        /// </summary>
        public XElement CreateFragment(string text, TableColumnFormatOptions options = null)
        {
            var fragment = new XElement(VELVENEXElementGenerator.N("fragment"), text);
            if (options.IsNotNull())
            {
                var fontsize = GetFontSize(options.FontSize);
                if (fontsize != 0)
                {
                    fragment.Add(GetTextSizeAttribute(fontsize));
                }
                if (options.IsBold)
                {
                    fragment.Add(GetStyleTextBold());
                }

            }

            return fragment;
        }

        public XElement CreateTab()
        {
            return new XElement(VELVENEXElementGenerator.N("tab"));

        }

        public XElement CreateIndexesContentRoot()
        {
            return new XElement(VELVENEXElementGenerator.N("tresc-przypisow"));
        }

        public XElement CreateIndexContent(int number, string type, string content)
        {
            // The typ attribute is always written as "na-stronie", and nr holds the given number
            // next to the content text.
            return new XElement(VELVENEXElementGenerator.N("tresc-przypisu"),
                new object[] { content,
                new XAttribute(XName.Get("typ"), "na-stronie" ) ,
                new XAttribute(XName.Get("nr"), number)
                });
        }

        public XElement CreateParagraph(string text, TableColumnFormatOptions options = null)
        {
            var paragraph = new XElement(VELVENEXElementGenerator.N("akapit"), text);
            if (options.IsNotNull())
            {
                // Only IsBold and CellTextAligment are read from options. The paragraph also gets
                // default borders and a font size from the FontSize property, as a table cell
                // would.
                paragraph.Add(GetColumnCommonAttribute(options.IsBold, options.CellTextAligment));
            }
            return paragraph;
        }

        /// <summary>
        /// The constructor sets this to true for each new instance; callers can change it
        /// afterwards.
        /// </summary>
        public bool ShouldAddWordColumnWidht { get; set; }
    }
}
