/*
 * Lays out the horizontal expense table as a template method. The public builders fix column order
 * and count, while every element, style and template comes from the abstract members a subclass
 * supplies. A table is made by GetExpenseTableWithColumnHeader, then one UnitHtmlRow per
 * classification unit and a closing GetTableSummary, all sharing one column layout. Two switches
 * shape that layout: whether the paragraph column is shown, and BudgetYear, where any year after
 * 2018 adds an eighteenth value column.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator
{
    public abstract class ExpenseGenHorizontalBase
    {
        /// <summary>
        /// Must be set before building. Values above 2018 add the extra value column to the number
        /// row, unit rows and summary row alike.
        /// </summary>
        public int BudgetYear { get; set; }

        public virtual XElement DrawHtmlRowColumnsNumbers(bool includeParagrafColumn)
        {
            var row = CreateRow();
            // One numbered cell per table column: division, chapter, the optional paragraph and
            // name, then fourteen value columns. For example, with the paragraph column in 2019,
            // 18 + 1 gives cells numbered 1 to 19; without it in 2018 they run 1 to 17.
            var max = includeParagrafColumn ? 18 : 17;
            if (BudgetYear > 2018)
                max++;
            // One style list is fetched once and passed to every numbered cell.
            var style = GetStyleBorderTextCenter();
            for (var i = 0; i < max; i++)
            {
                var v = i + 1;
                row.Add(CreateColumn(v.ToString(), style));
            }
            return row;
        }

        public virtual XElement GetExpenseTableWithColumnHeader(bool includeParagrafColumn)
        {
            // The template is stripped before the number row is appended, so the number count must
            // match the columns left after stripping.
            var xml = GetParseTable();
            var table = GetTable(xml);

            if (!includeParagrafColumn)
            {
                DeleteAttributeParagraf(table);
            }
            var columns = DrawHtmlRowColumnsNumbers(includeParagrafColumn);
            table.Add(columns);
            return table;
        }

        public virtual XElement GetTableSummary(ExpenseUnitColumnSum positionsSum, bool showParagrafColumn)
        {
            var row = CreateRow();
            var column = CreateColumnWithStyleBorder("Wydatki razem:", row);
            // The label spans the code columns plus the name column, 4 with the paragraph column
            // and 3 without, so the sums line up under the value columns.
            var colspan = showParagrafColumn ? 4 : 3;
            column.Add(GetColspan(colspan));
            GetTDForDecimalVal(positionsSum.ColumnValue_4_GeneralValue, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_5_ExpenseCurrent, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_6, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_7, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_8, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_9, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_10, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_11, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_12, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_13, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_14_AssetsGeneral, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_15, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_16, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_17, row);
            // Column 18 is only emitted for years after 2018, keeping the summary as wide as the
            // header and number row.
            if (BudgetYear > 2018)
            {
                GetTDForDecimalVal(positionsSum.ColumnValue_18, row);
            }
            return row;
        }


        public virtual XElement UnitHtmlRow(ClassificationUnitItem baseUnit,
            string symbol, ExpenseUnitColumnSum positionsSum, bool showParagraf)
        {
            var row = CreateRow();
            // The symbol lands only in the cell whose level equals the unit's own level, the first
            // one comparing against the enum's zero value. The other level cells are created
            // without text.
            CreateColumnWithStyleBorderSolidAndStyleTextCenter(row, baseUnit.BudgedUnitName == 0 ? symbol : null); //дивизион
            CreateColumnWithStyleBorderSolidAndStyleTextCenter(row, baseUnit.BudgedUnitName == BudgedUnitName.Chapter ? symbol : null);//глава
            if (showParagraf)
            {
                CreateColumnWithStyleBorderSolidAndStyleTextCenter(row, baseUnit.BudgedUnitName == BudgedUnitName.Paragraph ? symbol : null);//параграф
            }
            // The unit's Text fills the name column, followed by the same value cells, in the same
            // order, as the summary row.
            CreateColumnWithStyleBorder(baseUnit.Text, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_4_GeneralValue, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_5_ExpenseCurrent, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_6, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_7, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_8, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_9, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_10, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_11, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_12, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_13, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_14_AssetsGeneral, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_15, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_16, row);
            GetTDForDecimalVal(positionsSum.ColumnValue_17, row);
            if (BudgetYear > 2018)
            {
                GetTDForDecimalVal(positionsSum.ColumnValue_18, row);
            }

            return row;
        }

        public virtual XElement GetRootDivElementForBudgedKindReport()
        {
            // Delegates to the subclass, which returns an empty column carrying the default size.
            return CreateColumnWithDefaultFontSize();
        }

        public abstract XElement AddTableReportTitle(string reportTitle);

        /// <summary>
        /// Returns the parsed header template; GetTable then locates the table element inside it.
        /// </summary>
        protected abstract XElement GetParseTable();

        protected abstract XElement GetTable(XElement xml);

        /// <summary>
        /// Called only when the paragraph column is hidden, to drop that column's parts from the
        /// template.
        /// </summary>
        protected abstract void DeleteAttributeParagraf(XElement table);

        protected abstract XElement CreateColumnWithStyleBorder(string value, XElement xml);

        protected abstract XElement GetTDForDecimalVal(decimal value, XElement xml);

        /// <summary>
        /// Adds the new cell to xml and returns it. A null value leaves it without text.
        /// </summary>
        protected abstract XElement CreateColumnWithStyleBorderSolidAndStyleTextCenter(XElement xml,
            string value = null);
        protected abstract XElement CreateColumnWithDefaultFontSize();
        protected abstract XElement CreateRow();

        protected abstract List<XAttribute> GetStyleBorderTextCenter();

        protected abstract XElement CreateColumn(string value, List<XAttribute> style);

        protected abstract XAttribute GetColspan(int value);

        public abstract XElement WrapReportInContainerWitTitle(XElement reportTable, string reportTitle);
    }
}
