/*
 * Builds the HTML pieces that the report generators assemble: titles, tables, rows, cells,
 * paragraphs, page breaks and footnote markers, all as XElement trees with inline CSS. Every cell
 * builder ends in CreateColumnNoBorder. That method adds bold, font size, width and alignment
 * after an optional leading style, then sets the row and column spans. The bordered variant only
 * passes a border rule as that leading style. A cell font size of zero or less falls back to the
 * FontSize property, and the static title methods need no instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service
{
    public class HtmlGeneratorCommonHelper : IGeneratorCommonHelper
    {

        /// <summary>
        /// Default cell font size in points, used whenever a cell's own size is zero or negative.
        /// </summary>
        public int FontSize { get; set; } = 9;


        public HtmlGeneratorCommonHelper()
        {
            ShouldAddWordColumnWidht = false; 
        }
        /// <summary>
        /// Always false for this HTML generator.
        /// </summary>
        public bool IsAddPageBreakEnabled => false;


        /// <summary>
        /// html na zewnatrz od tabeli z raportami 
        /// </summary>
        /// <param name="reportTitleText"></param>
        /// <returns></returns>
        public static XElement GetReportTitleElement(string reportTitleText)
        {
            /*
             * <div>
             *   <div style="font-weight:bold;">PREZENTACJA 37 B 63.82.Z (WYD. SPOŁECZNE)</div>
             * </div>
             */
            var container = new XElement("div");
            // Unlike the two-argument overload, the style is fixed to bold and no line break
            // follows the title.
            var reportTitle = new XElement("div", reportTitleText, new XAttribute("style", "font-weight:bold; "));
            container.Add(reportTitle);
            return container;

        }


        /// <summary>
        /// Builds the same bold title container as the single-argument GetReportTitleElement, as an
        /// instance method.
        /// </summary>
        public XElement CreateTableReportTitle(string reportTitleText)
        {
            var container = new XElement("div");
            var element = new XElement("div", reportTitleText,
                new XAttribute("style", "font-weight:bold; "));

            container.Add(element);
            return container;
        }

        public static XElement GetReportTitleElement(string reportTitleText, string style)
        {
            /*
             * <div>
             *   <div style="font-weight:bold;">PREZENTACJA 37 B 63.82.Z (WYD. SPOŁECZNE)</div>
             * </div>
             */
            var container = new XElement("div");
            var reportTitle = new XElement("div", reportTitleText, new XAttribute("style", style));
            container.Add(reportTitle);
            // The trailing br separates the title from whatever the caller adds after the
            // container.
            var brElement = new XElement("br");
            container.Add(brElement);
            return container;

        }



        public static XElement WrapTableReportInContainerWithReportTitle(XElement table, string reportHeaderTitle)
        {
            /*
             * <div> 
             *   <div style="font-weight:bold;">PREZENTACJA 37 B 63.82.Z (WYD. SPOŁECZNE)</div>
             *   <table ...> 
             *          <tr > ....
             *   </table>
             * </div>
             */




            var root = new XElement("div");
            // Gives the title a centred bold style; root then holds the title div with its br,
            // followed by the table. If table already has a parent, LINQ to XML adds a copy of it
            // rather than moving it.
            var reportTitle = GetReportTitleElement(reportHeaderTitle,
                "text-align:center; font-weight:bold; ");
            root.Add(reportTitle);
            root.Add(table);
            return root;

        }

        internal static XElement GetLineBreakElement()
        {
            return new XElement("br");
        }

        public XElement CreateTable()
        {
            var table = new XElement("table");
            var style = "border: none 1px black; " +
                        "text-align:center; " +
                        "border-collapse:collapse; ";

            table.Add(new XAttribute("style", style));
            table.Add(new XAttribute("cellspacing", "0"));
            return table;
        }

        /// <summary>
        /// Gives the table the same style and cellspacing attributes as CreateTable.
        /// </summary>
        public XElement CreateWordTable()
        {

            var table = new XElement("table");
            table.Add(new XAttribute("style", "border: none 1px black; " +
                        "text-align:center; " +
                        "border-collapse:collapse; "  ));

            table.Add(new XAttribute("cellspacing", "0"));
            return table;
        }

        public XElement CreateRowWordColumnDivid()
        {
            var element= new XElement("tr");
            return element; 
        }

        public XElement CreateWordColumnWidth(double width)
        {
            // Formats with at most two decimals and turns a comma decimal separator into a dot, so
            // 7.5 gives 7.5 under either culture and 3.0 gives 3.
            return new XElement("td",string.Format("{0:0.##}", width).Replace(",","."));
        }

        
        /// <param name="_fontSize">rozmiar czcionki po za kolumnami w tabeli. Domyslnie 0, co oznacza ze wybrany zostanie rozmiar z konfiguracji </param>
        private XElement CreateColumnWithBorderGen(string value, bool isBold, CellTextAligment cellTextAligment, int _fontSize, int _colspan = 0, int rowspan = 0, double width=0)
        {

            // The border rule is passed as the leading style, so bordered cells get the border
            // first and then the same additions as unbordered ones.
            return CreateColumnNoBorder(value, isBold, cellTextAligment, _fontSize, _colspan, rowspan, "border: solid 1px black; "   , width);
        }


        private XElement CreateColumnNoBorder(string value, bool isBold, CellTextAligment cellTextAligment,
            int _celfontSize, int colSpan = 0, int rowSpan = 0, string customStyle = "", double width = 0)
        {
            // The style string is built in a fixed order: custom style, bold, font size, width,
            // alignment. With no custom style, bold, size 0, width 50.5 and Left, it becomes
            // font-weight:bold; then font-size:9pt; with the default FontSize, then width:50.5pt;
            // and text-align:left;.
            var sb = customStyle;
            if (isBold)
            {
                sb += "font-weight:bold; ";
            }

            var fs = GetFontSize(_celfontSize);

            sb += $" font-size:{fs}pt; ";
            if (width > 0)
            {
                // Width is written only when it is positive, and the comma replacement keeps a
                // decimal point under cultures that use a comma.
                sb += $" width:{width:0.##}pt; ".Replace(",",".");
            }

           

            switch (cellTextAligment)
            {
                case CellTextAligment.Center:
                    sb += "text-align:center; ";
                    break;
                case CellTextAligment.Left:
                    sb += "text-align:left; ";
                    break;
                case CellTextAligment.Right:
                    sb += "text-align:right ; ";
                    break;
                default:
                    break;
            }


            var cellstyle = new List<XAttribute>
            {
                new XAttribute("style", sb)
            };

            var element = CreateColumn(value, cellstyle);
            // Spans of zero or less add no attribute, which leaves the cell at one row and one
            // column.
            if (rowSpan > 0)
            {
                element.Add(new XAttribute("rowspan", rowSpan));
            }

            if (colSpan > 0)
            {
                element.Add(new XAttribute("colspan", colSpan));
            }

            return element;


        }

        private int GetFontSize(int celfontSize)
        {
            // For example, 12 gives 12, while 0 or -1 give the FontSize property, which is 9
            // unless changed.
            if (celfontSize > 0)
            {
                return celfontSize;
            }
            else
            {
                return this.FontSize; 
            }
        }

        private XElement CreateColumn(string value, List<XAttribute> list)
        {
            return new XElement("td", value, list);
        }

        /// <summary>
        /// The public parameter order is rowSpan before colSpan, while the private builders take
        /// colSpan first; the calls below map them by name or by position to match.
        /// options.Borders.All chooses a bordered cell; otherwise no border rule is written at all.
        /// </summary>
        public XElement CreateColumn(string columnText, TableColumnFormatOptions options, int rowSpan = 0, int colSpan = 0, double width = 0)
        {
            if (!options.Borders.All)
            {
                return CreateColumnNoBorder(columnText, options.IsBold, options.CellTextAligment, options.FontSize, colSpan: colSpan, rowSpan: rowSpan, width: width);
            }
            else
            {
                return CreateColumnWithBorderGen(columnText, options.IsBold, options.CellTextAligment, options.FontSize, colSpan, rowSpan, width);
            }
        }

        public XElement CreateWordColumnRowSpan(string columnText, TableColumnFormatOptions options, int rowSpan, TableRowSpanType type, double width = 0)
        {
                // Always bordered whatever options.Borders says, with rowSpan set and no column
                // span.
                return CreateColumnWithBorderGen(columnText, options.IsBold, options.CellTextAligment, options.FontSize, 0, rowSpan, width);
        }

        public XElement CreateColumnNoBorderCellSpan(string text, TableColumnFormatOptions options, int spanCount)
        {
            // spanCount becomes the colspan, and the cell has no border even if options asks for
            // one.
            return CreateColumnNoBorder(text, options.IsBold, options.CellTextAligment, options.FontSize, spanCount);
        }

        public XElement CreateRow()
        {
            return new XElement("tr");
        }

        public XElement GetColumsNumbers(int columnsInTable)
        {
            // Numbering cells use the centred format options with their font size set to 8.
            var formatOption = TableColumnFormatOptions.GetColumnCenter(true);
            formatOption.FontSize = 8; 
            var row = this.CreateRow();

            //dodajemy dodatkową kolumnę
            columnsInTable = columnsInTable + 1;
            // After the increment the loop runs from 1 up to the original count, so 3 gives cells
            // 1, 2 and 3, and 0 gives an empty row.
            for (int i = 1; i < columnsInTable; i++)
            {
                row.Add(CreateColumn(i.ToString(), formatOption));
            }

            return row;

        }

        public XElement CreateNewLineElement()
        {
            return new XElement("br"); 
        }

        public XElement CreatePageDivide()
        {
            // The single-space content makes the div serialize with content rather than as a
            // self-closing element; its style asks for a page break before it.
            XElement container= new XElement(
                "div",
                " ");//spacja 


            XAttribute attribute = new XAttribute("style", "page-break-before: always; margin:top:10px; height:20px; " );

            container.Add(attribute   );
            return container;
        }

        public XElement CreateIndex(int n)
        {
            // For example, 3 gives a superscript 3).
            return new XElement("sup", n+ ")");
        }
        
        public XElement CreateUpperIndex(string text, TableColumnFormatOptions options = null)
        {
            var el= new XElement("sup", text);
            if (options.IsNotNull())
            {
                el.Add(new XAttribute("style",$"font-size:{options.FontSize}pt; "));
            }

            return el; 
        }
        
        public XElement CreateIndex(int number,string url)
        {
            var fragment = "fnote://" + url;
            // The link href is the given url behind a fixed footnote prefix, with the number as
            // the link text inside the superscript.
            return new XElement("sup",new XElement("a",number,new XAttribute("href",fragment)));
        }

        public XElement CreateIndexesContentRoot()
        {
            return new XElement("div"); 
        }

        public XElement CreateIndexContent(int number, string type, string content)
        {
            var element = new XElement("div");
            

            // The number is written as a subscript, followed by the content in a span.
            var num = new XElement("sub", number); 
            
            var descElement = new XElement("span", content); 
            element.Add(num);
            element.Add(descElement);
            return element; 
        }

        public XElement CreateParagraph(string text, TableColumnFormatOptions options=null)
        {
            var element = new XElement("p", text);

            // Without options the paragraph has no style. With options, a zero FontSize writes no
            // font size here, unlike cells, and all default values give an empty style attribute.
            if (options.IsNotNull())
            {
                var sb = "";
                if (options.IsBold)
                {
                    sb += "font-weight:bold; ";
                }

                if (options.FontSize != 0)
                {
                    sb += $" font-size:{options.FontSize}pt; ";
                }



                switch (options.CellTextAligment)
                {
                    case CellTextAligment.Center:
                        sb += "text-align:center; ";
                        break;
                    case CellTextAligment.Left:
                        sb += "text-align:left; ";
                        break;
                    case CellTextAligment.Right:
                        sb += "text-align:right ; ";
                        break;
                    default:
                        break;
                }


               

                element.Add(new XAttribute("style",sb));
                

            }


            return element;
        }


        public XElement CreateTab()
        {
            // XElement escapes text, so the non-breaking space is given as a character rather
            // than as an entity.
            string tabElement = "\u00A0";

            return new XElement("span",tabElement ); 
        }


        public XElement CreateFragment(string text, TableColumnFormatOptions options = null)
        {
            var element = new XElement("span", text);
            // Only the font size is styled here, even when options request bold or an alignment.
            if (options.IsNotNull())
            {
                element.Add(new XAttribute("style",$"font-size:{options.FontSize}pt; ")); 
            }
            return element; 

        }

        /// <summary>
        /// False after construction; the setter lets callers switch it.
        /// </summary>
        public bool ShouldAddWordColumnWidht { get; set; }
    }




}
