/*
 * Supplies the XML output of the income summary tables. Each primitive that
 * IncomeSummaryGeneratorBase needs (rows, cells, spans, styles, tables, line breaks) goes to one
 * shared XmlGeneratorCommonHelper. The borderless-table attribute and the margin element are built
 * directly here. The base class calls these primitives from its summary routines, so the element
 * and attribute names produced here decide the structure of the XML summary.
 */
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Service.LegalActXml;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.IncomeReports.XMLGenerator
{
    public class IncomeEAPxmlSummaryGenerator : IncomeSummaryGeneratorBase
    {
        /// <summary>
        /// Created once in the constructor and reused by every override, so all cells and tables
        /// come from one helper instance.
        /// </summary>
        private XmlGeneratorCommonHelper _expenseEAPxmlGenBase;

        public IncomeEAPxmlSummaryGenerator()
        {
            _expenseEAPxmlGenBase = new XmlGeneratorCommonHelper();
        }

        /// <summary>
        /// Wraps the single attribute in a list because the helper's CreateColumn takes a list of
        /// attributes.
        /// </summary>
        protected override XElement CreateColumn(XAttribute attribute)
        {
            List<XAttribute> attributes = new List<XAttribute>();
            attributes.Add(attribute);

            return _expenseEAPxmlGenBase.CreateColumn(attributes);
        }

        protected override XAttribute GetColspan(int value)
        {
            return _expenseEAPxmlGenBase.GetColspan(value);
        }

        protected override XElement CreateRow()
        {
            return _expenseEAPxmlGenBase.CreateRow();
        }

        /// <summary>
        /// Adds the new cell to the given row itself and returns the cell, so the caller fills it
        /// without adding it a second time.
        /// </summary>
        protected override XElement CreateColumnWithStyleBorderSolid(XElement xml)
        {
            List<XAttribute> attributes = _expenseEAPxmlGenBase.GetStyleBorderSolid();
            XElement column = _expenseEAPxmlGenBase.CreateColumn(attributes);
            xml.Add(column);

            return column;
        }

        /// <summary>
        /// Same as the solid-border cell, except that the right-align style is appended to the
        /// border style list before the cell is built.
        /// </summary>
        protected override XElement CreateColumnWithStyleBorderSolidAndTextRight(XElement xml)
        {
            List<XAttribute> attributes = _expenseEAPxmlGenBase.GetStyleBorderSolid();
            attributes.Add(_expenseEAPxmlGenBase.GetStyleTextRight());
            XElement column = _expenseEAPxmlGenBase.CreateColumn(attributes);
            xml.Add(column);

            return column;
        }

        /// <summary>
        /// Adds the bold style attribute to the element passed in and returns that same element, so
        /// the call can be chained.
        /// </summary>
        protected override XElement AddAttributeTextBold(XElement xml)
        {
            XAttribute attribute = _expenseEAPxmlGenBase.GetStyleTextBold();
            xml.Add(attribute);
            return xml;
        }

        public override XElement CreateTable()
        {
            return _expenseEAPxmlGenBase.CreateTable();
        }

        protected override XAttribute GetCellSpacing(int value)
        {
            return _expenseEAPxmlGenBase.GetCellSpacing(value);
        }

        protected override XAttribute GetTableStyleBorderNone()
        {
            return new XAttribute("obramowanie", TableBorderAttribute.GetValue(BooleanValues.False));
        }

        protected override XElement CreateNewLine()
        {
            return _expenseEAPxmlGenBase.CreateNewLine();
        }

        protected override XElement CreateColumnMargin()
        {
            return new XElement("akapit");
        }

        protected override XElement CreateColumn()
        {
            return _expenseEAPxmlGenBase.CreateColumn();
        }

        protected override XElement CreateColumnWithBorder(string value, bool isBold, CellTextAligment cellTextAligment)
        {
            return _expenseEAPxmlGenBase.CreateColumnWithBorder(value, isBold, cellTextAligment);
        }

        /// <summary>
        /// Packs bold and alignment into TableColumnFormatOptions so that the helper's general
        /// CreateColumn can also apply the column span.
        /// </summary>
        protected override XElement CreateColumnWithBorderSpan(string columnText, bool isBold, CellTextAligment cellTextAligment, int celSpan)
        {
            TableColumnFormatOptions columnOpt = new TableColumnFormatOptions();
            columnOpt.IsBold = isBold;
            columnOpt.CellTextAligment = cellTextAligment;
            return _expenseEAPxmlGenBase.CreateColumn(columnText, columnOpt, 0, celSpan);
        }
    }
}
