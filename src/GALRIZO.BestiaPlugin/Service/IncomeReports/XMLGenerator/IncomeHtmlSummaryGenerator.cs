/*
 * Supplies the HTML output of the income summary tables for IncomeSummaryGeneratorBase. Plain rows
 * and cells are literal tr, td, br and div elements with inline CSS. Tables and cells with text,
 * bold, alignment and spans come from one HtmlGeneratorCommonHelper. The bordered cells made by
 * GetTDRow are appended to the row they are given and carry a style attribute, which
 * AddAttributeTextBold later extends.
 */
using System;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service.IncomeReports.XMLGenerator
{
    public class IncomeHtmlSummaryGenerator:IncomeSummaryGeneratorBase
    {
        /// <summary>
        /// One helper per generator, created with the instance and reused for the table and for
        /// every text cell.
        /// </summary>
        private HtmlGeneratorCommonHelper htmlHelper = new HtmlGeneratorCommonHelper();
        protected override XElement CreateColumn(XAttribute attribute)
        {
            return new XElement("td", attribute);
        }

        protected override XAttribute GetColspan(int value)
        {
            return new XAttribute("colspan", value);
        }

        protected override XElement CreateRow()
        {
            return new XElement("tr");
        }

        protected override XElement CreateColumnWithStyleBorderSolid(XElement xml)
        {
            return GetTDRow(xml); 
        }

        protected override XElement CreateColumnWithStyleBorderSolidAndTextRight(XElement xml)
        {
            return GetTDRow(xml, "text-align:right; ");
        }

        /// <summary>
        /// Appends to the existing style value, so the element must already carry a style
        /// attribute, as the cells from GetTDRow do. Otherwise Attribute returns null.
        /// </summary>
        protected override XElement AddAttributeTextBold(XElement xml)
        {
            xml.Attribute("style").Value += " font-weight:bold; ";
            return xml;
        }

        public override XElement CreateTable()
        {
            return htmlHelper.CreateTable();
        }

        protected override XAttribute GetCellSpacing(int value)
        {
            return new XAttribute("cellspacing", value);
        }

        protected override XAttribute GetTableStyleBorderNone()
        {
            return new XAttribute("style", " border-style:none; ");
        }

        protected override XElement CreateNewLine()
        {
            return new XElement("br");
        }

        /// <summary>
        /// The spacing comes from the div's 50pt top margin, not from any content.
        /// </summary>
        protected override XElement CreateColumnMargin()
        {
            return new XElement("div", new XAttribute("style", "margin-top:50pt; "));
        }

        protected override XElement CreateColumn()
        {
            return new XElement("td");
        }

        private XElement GetTDRow(XElement xSummary)
        {
            XElement xColumn = new XElement("td", new XAttribute("style", "border:1px solid black;"));
            xSummary.Add(xColumn);
            return xColumn;
        }

        /// <summary>
        /// The extra style follows the border rule in one style string, for example "border:1px
        /// solid black; text-align:right; " for the right-aligned variant.
        /// </summary>
        private XElement GetTDRow(XElement xSummary, string additionalStyle)
        {
            XElement xColumn = new XElement("td", new XAttribute("style", string.Format("border:1px solid black; {0}", additionalStyle)));
            xSummary.Add(xColumn);
            return xColumn;
        }

        protected override XElement CreateColumnWithBorder(string value, bool isBold, CellTextAligment cellTextAligment)
        {
            TableColumnFormatOptions columnOpt = new TableColumnFormatOptions();
            columnOpt.IsBold = isBold;
            columnOpt.CellTextAligment = cellTextAligment;
            return htmlHelper.CreateColumn(value, columnOpt);
        }

        /// <summary>
        /// Packs the options the same way as CreateColumnWithBorder, plus the span passed to the
        /// helper so the cell covers colSpan columns.
        /// </summary>
        protected override XElement CreateColumnWithBorderSpan(string columnText, bool isBold, CellTextAligment cellTextAligment, int colSpan)
        {
            TableColumnFormatOptions columnOpt = new TableColumnFormatOptions();
            columnOpt.IsBold = isBold;
            columnOpt.CellTextAligment = cellTextAligment;
            return htmlHelper.CreateColumn(columnText, columnOpt, 0, colSpan);
        }
    }
}
