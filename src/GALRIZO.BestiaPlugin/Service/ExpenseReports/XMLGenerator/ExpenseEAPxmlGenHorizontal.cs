/*
 * Fills in the abstract horizontal expense-table steps for the editor's XML output, handing
 * element construction to one XmlGeneratorCommonHelper created in the constructor. Each cell
 * factory here follows the same sequence. It builds the cell and attaches the size-8 font
 * attribute when the helper returns one. It copies that size onto the cell's "fragment" children
 * as "rozmiar-czcionki", then appends the cell to the given row and returns it so the caller can
 * still add attributes such as a colspan. The header template comes from a resource chosen by
 * BudgetYear, and its paragraph-column parts can be stripped on request.
 */
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.Properties;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator
{
    public class ExpenseEAPxmlGenHorizontal : ExpenseGenHorizontalBase
    {
        /// <summary>
        /// Size passed to GetTextSizeAttribute for every cell and fragment this class sizes.
        /// </summary>
        private const int DEFAULT_SIZE_FONT = 8;
        private readonly XmlGeneratorCommonHelper generator;

        public ExpenseEAPxmlGenHorizontal()
            :base()
        {
            generator = new XmlGeneratorCommonHelper();
        }


        protected override XElement GetParseTable()
        {
            var paraColumn2019 = Resources.ExpenseColumnHeaderVELVENEXXml2019;

            // Years after 2018 use the 2019 header, which matches the extra value column the base
            // class adds then. For example, BudgetYear 2019 parses
            // ExpenseColumnHeaderVELVENEXXml2019, while 2018 parses
            // ExpenseColumnHeaderVELVENEXXml.
            var parseRTD = BudgetYear > 2018 ?  XElement.Parse(paraColumn2019): XElement.Parse(Resources.ExpenseColumnHeaderVELVENEXXml);
            return parseRTD;
        }

        protected override XElement GetTable(XElement xml)
        {
            // Prefers a "tabela" element anywhere in the template and falls back to "tabela-word".
            // If neither exists, FirstOrDefault leaves the result null.
            var table = xml.Descendants("tabela").FirstOrDefault();
            if (table.IsNull())
            {
                table = xml.Descendants("tabela-word").FirstOrDefault();
            }
            return table;
        }

        protected override void DeleteAttributeParagraf(XElement table)
        {
            // Matches "komorka" cells and "kolumna-szerokosc" width entries tagged with id
            // "paragrafcolumn", so the paragraph column's header cells and its width entry go away
            // together.
            var parCollums = table
                .Descendants()
                .Where(x => x.IsNotNull() && x.Attribute("id").IsNotNull()
                       && x.Attribute("id").Value == "paragrafcolumn"
                       && (x.Name.LocalName == "komorka" || x.Name.LocalName == "kolumna-szerokosc")
                       );

            if (parCollums.IsNotNull() && parCollums.Count() > 0)
            {
                // The LINQ to XML Remove extension detaches each matched element from its parent.
                parCollums.Remove();
            }
        }


        public override XElement DrawHtmlRowColumnsNumbers(bool includeParagrafColumn)
        {
            // The base builds the numbered row. Every "komorka" cell in it then gets the default
            // size, both on the cell through AddOrUpdateAttribute and on its fragments.
            var xml = base.DrawHtmlRowColumnsNumbers(includeParagrafColumn);
            var fontSizeAttribute = GetTextDefaultSizeAttribute();
            if (fontSizeAttribute.IsNotNull())
            {
                xml.Descendants().Where(x => x.Name.LocalName == "komorka")
                   .ToList()
                   .ForEach(column =>
                   {
                       column.AddOrUpdateAttribute(fontSizeAttribute.Name.LocalName, fontSizeAttribute.Value);
                       SetFontSizeToFragments(column, fontSizeAttribute);
                   });
            }

            return xml;
        }


        protected override XElement CreateColumnWithStyleBorder(string value, XElement xml)
        {
            // The appended cell is returned so GetTableSummary can put a colspan on the label
            // cell.
            var column = CreateColumn(value, generator.GetStyleBorderSolid());

            var fontSizeAttribute = GetTextDefaultSizeAttribute();
            if (fontSizeAttribute.IsNotNull())
            {
                column.Add(fontSizeAttribute);
                SetFontSizeToFragments(column, fontSizeAttribute);
            }
            xml.Add(column);
            return column;
        }

        protected override XElement GetTDForDecimalVal(decimal value, XElement xml)
        {
            // The decimal becomes text through XmlHelper.ValueToDoublePrecision and is placed
            // right-aligned with a border.
            var prctValue = XmlHelper.ValueToDoublePrecision(value);

            var column = CreateColumn(prctValue, generator.GetStyleBorderTextRight());

            var fontSizeAttribute = GetTextDefaultSizeAttribute();
            if (fontSizeAttribute.IsNotNull())
            {
                column.Add(fontSizeAttribute);
                SetFontSizeToFragments(column, fontSizeAttribute);
            }
            xml.Add(column);
            return column;
        }

        private void SetFontSizeToFragments(XElement column, XAttribute fontSizeAttribute)
        {
            // Only existing fragment descendants are touched; a cell without text has none and
            // keeps only its cell-level size.
            var fragments = column.Descendants()
                .Where(x => x.Name.LocalName == "fragment").ToList();
            if (fragments.Count > 0)
            {
                fragments.ForEach(x => x.AddOrUpdateAttribute("rozmiar-czcionki", fontSizeAttribute.Value));
            }
        }

        protected override XElement CreateColumnWithStyleBorderSolidAndStyleTextCenter(XElement xml, string value = null)
        {
            var column = generator.CreateColumn();

            var style = GetStyleBorderTextCenter();
            column.Add(style);
            // A null value leaves the cell without a fragment, which is how UnitHtmlRow renders
            // the level columns that do not match the unit.
            if (value.IsNotNull())
            {
                column.Add(generator.CreateFragment(value, null));
            }

            var fontSizeAttribute = GetTextDefaultSizeAttribute();
            if (fontSizeAttribute.IsNotNull())
            {
                column.Add(fontSizeAttribute);
                SetFontSizeToFragments(column, fontSizeAttribute);
            }

            xml.Add(column);

            return column;
        }


        protected override XElement CreateColumnWithDefaultFontSize()
        {
            // The column is created empty, so no fragments exist yet and only the cell-level size
            // is set. It serves as the root container from GetRootDivElementForBudgedKindReport.
            var column = generator.CreateColumn();
            var fontSizeAttribute = GetTextDefaultSizeAttribute();
            if (fontSizeAttribute.IsNotNull())
            {
                column.Add(fontSizeAttribute);
                SetFontSizeToFragments(column, fontSizeAttribute);
            }
            return column;
        }

        protected override List<XAttribute> GetStyleBorderTextCenter()
        {
            // The centred-text attributes are appended to the list returned for the solid border,
            // giving one list that carries both styles.
            var style = generator.GetStyleBorderSolid();
            style.Add(generator.GetStyleTextCentre());
            return style;
        }

        protected override XElement CreateRow()
        {
            return generator.CreateRow();
        }
        protected override XElement CreateColumn(string value, List<XAttribute> style)
        {
            return generator.CreateColumn(value, style);
        }

        protected override XAttribute GetColspan(int value)
        {
            return generator.GetColspan(value);
        }

        private XAttribute GetTextDefaultSizeAttribute()
        {
            // All sized cells in this class go through this single call, so changing
            // DEFAULT_SIZE_FONT changes them together.
            return generator.GetTextSizeAttribute(DEFAULT_SIZE_FONT);
        }

        public override XElement WrapReportInContainerWitTitle(XElement reportTable, string reportTitle)
        {
            return generator.WrapTableReportInContainerWithReportTitle(reportTable, reportTitle);
        }

        public override XElement AddTableReportTitle(string reportHeaderTitle)
        {
            return generator.CreateTableReportTitle(reportHeaderTitle);
        }


    }
}
