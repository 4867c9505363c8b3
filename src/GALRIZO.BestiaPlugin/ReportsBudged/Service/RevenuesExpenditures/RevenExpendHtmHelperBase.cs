/*
 * Defines the four-column layout of the revenue and expenditure table once, independent of output
 * format. Subclasses decide how rows, cells, the table and its title are created. The public
 * methods here build the header, data, detail and summary rows from those pieces. GetReportTable
 * returns a table that already holds the column description row and the numbering row, and callers
 * append the remaining rows in display order. Every row built here has four cells in the same
 * order: number, description, classification symbol and plan value.
 */
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures
{
    /// <summary>
    /// Format-neutral row builder. Both subclasses must keep four cells per row for the columns to
    /// line up.
    /// </summary>
    public abstract class RevenExpendHtmHelperBase
    {
        /// <summary>
        /// Format hooks: CreateRow and CreateTableElement return new elements, and
        /// CreateColumnWithBorder returns a formatted cell for the caller to add.
        /// </summary>
        protected abstract XElement CreateRow();
        protected abstract XElement CreateColumnWithBorder(string text, TableColumnFormatOptions optionColumn);
        protected abstract XElement CreateTableElement();
        protected abstract XElement CreateColumn(XElement xmlRow);

        /// <summary>
        /// W raporcie velvenex tutaj jest zwrócony tekst tytułu w tabeli
        /// </summary>
        public abstract XElement AddTableReportTitleElement(string reportTitle);

        /// <summary>
        /// Header row with the column titles. The number and classification cells are centred and
        /// not bold, while the description and plan cells are centred and bold.
        /// </summary>
        public XElement GetTableColumnDescriptionRow()
        {
            TableColumnFormatOptions boldOptionsHtml = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Center };
            TableColumnFormatOptions optionsNotBold = new TableColumnFormatOptions { IsBold = true, CellTextAligment = CellTextAligment.Center };

            XElement tr = CreateRow();

            XElement columnLp_text = CreateColumnWithBorder("Lp.", boldOptionsHtml);
            tr.Add(columnLp_text);

            XElement columnDescription_text = CreateColumnWithBorder("Wyszczególnienie", optionsNotBold);
            tr.Add(columnDescription_text);

            // The embedded line break puts the § sign on a second line inside the classification
            // header.
            XElement columnParagraphNumber_t_velvenex = CreateColumnWithBorder("Klasyfikacja\n §", boldOptionsHtml);
            tr.Add(columnParagraphNumber_t_velvenex);

            XElement columnPlan_val4 = CreateColumnWithBorder("Plan", optionsNotBold);
            tr.Add(columnPlan_val4);

            return tr;
        }

        /// <summary>
        /// Second header row that labels the four columns 1 to 4, all centred and not bold.
        /// </summary>
        public XElement GetTableColumnNumerationRow()
        {
            TableColumnFormatOptions boldOptionsHtml = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Center };

            XElement tr_colNumTable = CreateRow();

            XElement columnLp_numerationTable = CreateColumnWithBorder("1", boldOptionsHtml);
            tr_colNumTable.Add(columnLp_numerationTable);

            XElement columnDescription_numerationTable = CreateColumnWithBorder("2", boldOptionsHtml);
            tr_colNumTable.Add(columnDescription_numerationTable);

            XElement columnParagraphNumber_numerationTable = CreateColumnWithBorder("3", boldOptionsHtml);
            tr_colNumTable.Add(columnParagraphNumber_numerationTable);

            XElement columnPlan_numerationTable = CreateColumnWithBorder("4", boldOptionsHtml);
            tr_colNumTable.Add(columnPlan_numerationTable);

            return tr_colNumTable;
        }

        public XElement GetReportTable()
        {
            XElement table = CreateTableElement();

            // The description row must be added before the numbering row so the headers appear in
            // that order above the data.
            table.Add(GetTableColumnDescriptionRow()); // info o wierszu opisów kolumn
            table.Add(GetTableColumnNumerationRow());  // numeracja kolumn


            return table;
        }



        /// <summary>
        /// Total row with the label in the second cell and the amount right-aligned in the fourth.
        /// The first and third cells are empty, and all four cells are bold.
        /// </summary>
        public XElement AddSummaryRow(string nameColumnValue, string planColumnValue)
        {
            TableColumnFormatOptions optionsColumnRightBold = new TableColumnFormatOptions { IsBold = true, CellTextAligment = CellTextAligment.Right };
            TableColumnFormatOptions optionsColumnNameBold = new TableColumnFormatOptions { IsBold = true, CellTextAligment = CellTextAligment.Left };

            XElement rowSummary = CreateRow();

            XElement columnemptyText = CreateColumnWithBorder(string.Empty, optionsColumnNameBold);
            rowSummary.Add(columnemptyText);

            XElement columnName_val = CreateColumnWithBorder(nameColumnValue, optionsColumnNameBold);
            rowSummary.Add(columnName_val);

            XElement columnEmtpyParagraph = CreateColumnWithBorder(string.Empty, optionsColumnNameBold);
            rowSummary.Add(columnEmtpyParagraph);

            XElement columnPlan_val = CreateColumnWithBorder(planColumnValue, optionsColumnRightBold);
            rowSummary.Add(columnPlan_val);

            return rowSummary;
        }

        /// <summary>
        /// Paragraph row: the number and symbol are centred, the description is left-aligned and
        /// the amount right-aligned, and none are bold.
        /// </summary>
        public XElement AddReportRow(string lp_rownumber, string text, string paragraphSymbol, string val4_Sum)
        {

            TableColumnFormatOptions optionsColumnLeftNotBold = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Left };
            TableColumnFormatOptions optionsColumnCenterNoBold = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Center };
            TableColumnFormatOptions optionsColumnRightNoBold = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Right };

            XElement row_velvenex = CreateRow();
            XElement column_lpRow_velvenex = CreateColumnWithBorder(lp_rownumber, optionsColumnCenterNoBold);
            row_velvenex.Add(column_lpRow_velvenex);

            XElement column1_t_velvenex = CreateColumnWithBorder(text, optionsColumnLeftNotBold);
            row_velvenex.Add(column1_t_velvenex);

            XElement column2_t_velvenex = CreateColumnWithBorder(paragraphSymbol, optionsColumnCenterNoBold);
            row_velvenex.Add(column2_t_velvenex);

            XElement column3_val4_velvenex = CreateColumnWithBorder(val4_Sum, optionsColumnRightNoBold);
            row_velvenex.Add(column3_val4_velvenex);

            return row_velvenex;
        }

        /// <summary>
        /// Task detail row: the first and third cells are empty, the task name sits in the second
        /// and the amount in the fourth. All four cells are right-aligned and not bold.
        /// </summary>
        public XElement AddDetailsRow(string text, string val4_Sum)
        {

            TableColumnFormatOptions optionsColumnLeftNotBold = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Right };
            TableColumnFormatOptions optionsColumnCenterNoBold = new TableColumnFormatOptions { IsBold = false, CellTextAligment = CellTextAligment.Right };

            XElement row = CreateRow();
            XElement column_lpRow = CreateColumnWithBorder(string.Empty, optionsColumnLeftNotBold);
            row.Add(column_lpRow);

            XElement column1_t = CreateColumnWithBorder(text, optionsColumnCenterNoBold);
            row.Add(column1_t);

            XElement column2_t = CreateColumnWithBorder(string.Empty, optionsColumnCenterNoBold);
            row.Add(column2_t);

            XElement column3_val4 = CreateColumnWithBorder(val4_Sum, optionsColumnCenterNoBold);
            row.Add(column3_val4);

            return row;
        }

    }
}
