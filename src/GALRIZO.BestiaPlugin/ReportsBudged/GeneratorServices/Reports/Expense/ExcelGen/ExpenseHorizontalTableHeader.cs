/*
 * Builds the five header rows of the horizontal expense table for the Excel export: a row of
 * top-level column titles, three rows of nested group headings, and a final row numbering the
 * columns. Each cell is constructed against its row and never added separately, so construction
 * order decides its column. Positions under a cell merged down from a higher row get untitled
 * placeholder cells so that later cells land in the right column. The budget year, read at the
 * start of CreateTableWithHeader, widens the table by one column for years after 2018, and the
 * paragraph flag adds or drops the § column.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Service.LegalActXml;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.ExcelGen
{
    public class ExpenseHorizontalTableHeader
    {
        /// <summary>
        /// Set by CreateTableWithHeader before any row is built. The private row builders read it,
        /// so calling them on their own would see the default 0 and take the layout used up to
        /// 2018.
        /// </summary>
        private int BudgetYear;
        public List<ExcelRowModel> CreateTableWithHeader(InputExpenseDataModel options)
        {
            BudgetYear = options.GetBudgetYear();
            ExcelRowsModel rowsHeader = new ExcelRowsModel();

            #region nagłówek pierwszy

            // The row 1 titles also fix the column count that the number row reuses: 17 titles
            // without § up to 2018, 19 with § after 2018, so the numbers run 1 to 17 or 1 to 19.
            string[] columNames1 = GetColumnsNames1RowForTableHeader(options.ShowParagraph);

            rowsHeader.Add(CreateTableHeaderRow1(columNames1));
            #endregion

            // The order of the Add calls is the top-to-bottom order of the header rows, and each
            // row builder places its placeholders assuming the merges made by the rows added
            // before it.
            var row2 = CreateTableHeaderRow2(options.ShowParagraph);
            rowsHeader.Add(row2);


            rowsHeader.Add(CreateTableHaderRow3(options.ShowParagraph));


            rowsHeader.Add(CreateTableHaderRow4(options.ShowParagraph));




            // Row 1's titles are reused here only for their count.
            var row6 = CreateTableRowNumbers(columNames1);
            rowsHeader.Add(row6);

            return rowsHeader;
        }

        /// <summary>
        /// Produces one centred decimal cell per column holding its 1-based position; for example,
        /// column index 0 shows 1.
        /// </summary>
        private ExcelRowModel CreateTableRowNumbers(string[] columns)
        {
            ExcelRowModel row6 = new ExcelRowModel();

            for (int i = 0; i < columns.Length; i++)
            {
                int value = i + 1;
                ExcelCellModel cell5 = new ExcelCellModel(row6, i);
                cell5.Amount = value;
                cell5.FormatColumnType = FormatColumnType.Decimal;

                cell5.Format = TableColumnFormatOptions.GetColumnCenter();


            }

            return row6.RenumerateCells();

        }

        /// <summary>
        /// Each non-empty title other than "z tego" is merged down 4 rows, covering the three
        /// heading rows below it; empty titles get neither merge but still get a centred, wrapped
        /// cell.
        /// </summary>
        private ExcelRowModel CreateTableHeaderRow1(string[] columns)
        {
            ExcelRowModel xrow = new ExcelRowModel()
            {
                RowCustomHeight = 14 //font size
            };
            for (int i = 0; i < columns.Length; i++)
            {
                ExcelCellModel xcell = new ExcelCellModel(xrow, i);
                xcell.Text = columns[i];
                if (columns[i].IsNotNullOrEmpty())
                {
                    if (!columns[i].Equals("z tego"))//czyli poza regonem z tego
                    {
                        xcell.MargeRows = 4;
                    }
                }

                if (columns[i].Equals("z tego"))
                {
                    // "z tego" spans itself plus the untitled entries that follow it: 1 + 12 = 13
                    // cells up to 2018, and 14 after 2018, when one more untitled entry is
                    // appended.
                    xcell.MargeCells = BudgetYear > 2018 ? 14 : 13; //marge cells overall
                }

                xcell.Format = TableColumnFormatOptions.GetColumnCenter();
                xcell.Format.IsWrapText = true;
            }

            return xrow.RenumerateCells();
        }

        /// <summary>
        /// Second header row: placeholders for the columns merged down from row 1, then current
        /// expenses (merged down 3 rows) with a "z tego" spanning 8 cells, then capital expenses
        /// (merged down 3 rows) with a "z tego" spanning 3 cells, or 4 after 2018.
        /// </summary>
        private ExcelRowModel CreateTableHeaderRow2(bool showParagraph)
        {
            var format = TableColumnFormatOptions.GetColumnCenter();
            format.IsWrapText = true;

            ExcelRowModel rowH2_1 = new ExcelRowModel() { RowCustomHeight = 15 };

            //paszalujemy pierwsze 5 kolumn
            ExcelCellModel c1s = new ExcelCellModel(rowH2_1, 0);
            // Four placeholders stand under Dział, Rozdział, Nazwa and Plan.
            ExcelCellModel c2s = new ExcelCellModel(rowH2_1, 0);

            // The § placeholder is needed only when that column exists; its construction alone
            // matters, and the local is not read again.
            if (showParagraph) { var pra = new ExcelCellModel(rowH2_1, 0); }


            ExcelCellModel c3s = new ExcelCellModel(rowH2_1, 0);
            ExcelCellModel c4s = new ExcelCellModel(rowH2_1, 0);

            ExcelCellModel rowH2_Clmn01 = new ExcelCellModel(rowH2_1, 0);
            rowH2_Clmn01.Text = ReportHeaderName.WydatkiBiezace;
            rowH2_Clmn01.Format = format;
            rowH2_Clmn01.MargeRows = 3;

            ExcelCellModel rowH2_Clmn02 = new ExcelCellModel(rowH2_1, 0);
            rowH2_Clmn02.Text = "z tego";
            rowH2_Clmn02.Format = format;
            rowH2_Clmn02.MargeCells = 8;


            // Together with the "z tego" cell, these seven fill its 8-cell span.
            for (int i = 0; i < 7; i++)
            {
                ExcelCellModel mn_clm_empt = new ExcelCellModel(rowH2_1, 0);
            }





            ExcelCellModel rowH2_Clmn03 = new ExcelCellModel(rowH2_1, 0);
            rowH2_Clmn03.Text = ReportHeaderName.WydatkiMajatkowe;
            rowH2_Clmn03.Format = format;
            rowH2_Clmn03.MargeRows = 3;

            ExcelCellModel rowH2_Clmn04 = new ExcelCellModel(rowH2_1, 0)
            {
                Text = "z tego",
                Format = format
            };
            // One more capital subcolumn is spanned after 2018, where row 3 splits shares and
            // company contributions into two cells.
            rowH2_Clmn04.MargeCells = BudgetYear > 2018 ? 4 : 3;



            ///inner_capital
            ExcelCellModel rowH2_Clmn11 = new ExcelCellModel(rowH2_1, 0);
            // These two placeholders complete the 3-cell span used up to 2018.
            ExcelCellModel rowH2_Clmn12 = new ExcelCellModel(rowH2_1, 0);

            return rowH2_1.RenumerateCells();
        }

        /// <summary>
        /// Third header row: placeholders for the 5 columns (6 with §) merged down from rows 1 and
        /// 2, that is, the identifying columns and current expenses, then the current-expense and
        /// capital breakdowns. Most cells merge down 2 rows to reach the bottom header row.
        /// </summary>
        private ExcelRowModel CreateTableHaderRow3(bool showParagraph)
        {
            var format = TableColumnFormatOptions.GetColumnCenter();
            format.IsWrapText = true;

            ExcelRowModel rowH3_1 = new ExcelRowModel() { RowCustomHeight = 20 };


            //paszalujemy pierwsze 5 kolumn
            int rowsSkip = showParagraph ? 6 : 5;
            for (int i = 0; i < rowsSkip; i++)
            {
                ExcelCellModel mn_hdr_empt = new ExcelCellModel(rowH3_1, 0);
            }


            var mh_c1 = new ExcelCellModel(rowH3_1, 0);
            mh_c1.Text = "wydatki jednostek budżetowych";
            mh_c1.Format = format;
            mh_c1.MargeRows = 2;

            // Spans 2 cells; the placeholder that follows is its second cell, and the two
            // subheadings themselves sit in row 4.
            var mh_c2 = new ExcelCellModel(rowH3_1, 0);
            mh_c2.Text = "z tego";
            mh_c2.Format = format;
            mh_c2.MargeCells = 2;

            //puste ze względu na zdublowanie danep z W bieżące
            ExcelCellModel rowH2_Clmn02 = new ExcelCellModel(rowH3_1, 0);


            var mh_c4 = new ExcelCellModel(rowH3_1, 0);
            mh_c4.Text = "Dotacje na zadania bieżące";
            mh_c4.Format = format;
            mh_c4.MargeRows = 2;

            var mh_c5 = new ExcelCellModel(rowH3_1, 0);
            mh_c5.Text = "Świadczenia na rzeczy osób fizycznych";
            mh_c5.Format = format;
            mh_c5.MargeRows = 2;

            var mh_c6 = new ExcelCellModel(rowH3_1, 0);
            mh_c6.Text = "wydatki na programy finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3";
            mh_c6.Format = format;
            mh_c6.MargeRows = 2;

            var mh_c7 = new ExcelCellModel(rowH3_1, 0);
            mh_c7.Text = "wypłaty z tytułu poręczeń";
            mh_c7.Format = format;
            mh_c7.MargeRows = 2;

            var mh_c8 = new ExcelCellModel(rowH3_1, 0);
            mh_c8.Text = "obsługa długu";
            mh_c8.Format = format;
            mh_c8.MargeRows = 2;

            //wydatki majątkowe z tego inwestycje
            ExcelCellModel rowH2_Clmn11 = new ExcelCellModel(rowH3_1, 0);

            // The placeholder just before this cell stands under capital expenses, which row 2
            // merged downward.
            var mh_c13 = new ExcelCellModel(rowH3_1, 0);
            mh_c13.Text = "inwestycje i zakupy inwestycyjne";
            mh_c13.Format = format;
            mh_c13.MargeRows = 2;

            // Not merged downward, so row 4 places its subheading directly under this cell.
            var mh_c13_01 = new ExcelCellModel(rowH3_1, 0);
            mh_c13_01.Text = "w tym:";
            mh_c13_01.Format = format;

            // After 2018, shares and company contributions get separate columns, matching the
            // extra column counted in rows 1 and 2; up to 2018, one combined cell covers both.
            if (BudgetYear > 2018)
            {
                var mh_c13_02 = new ExcelCellModel(rowH3_1, 0);
                mh_c13_02.Text = "zakup i objęcie akcji i udziałów.";
                mh_c13_02.Format = format;
                mh_c13_02.MargeRows = 2;


                var mh_c13_02_1 = new ExcelCellModel(rowH3_1, 0);
                mh_c13_02_1.Text = "wniesienie wkładów do spółek prawa handlowego.";
                mh_c13_02_1.Format = format;
                mh_c13_02_1.MargeRows = 2;
            }
            else
            {
                var mh_c13_02 = new ExcelCellModel(rowH3_1, 0);
                mh_c13_02.Text = "zakup i objęcie akcji i udziałów oraz wniesienie wkładów do spółek prawa handlowego.";
                mh_c13_02.Format = format;
                mh_c13_02.MargeRows = 2;
            }

            return rowH3_1.RenumerateCells();
        }

        /// <summary>
        /// Bottom header row: text goes only into subheadings that no downward merge covers, and
        /// every other position is a placeholder.
        /// </summary>
        private ExcelRowModel CreateTableHaderRow4(bool showParagraph)
        {
            var format = TableColumnFormatOptions.GetColumnCenter();
            format.IsWrapText = true;

            ExcelRowModel rowH4_1 = new ExcelRowModel();

            // 6 placeholders, or 7 with §: the identifying columns, current expenses and budget
            // units' expenses, all merged down from above.
            int rowsSkip = showParagraph ? 7 : 6;
            for (int i = 0; i < rowsSkip; i++)
            {
                ExcelCellModel mn_clm_empt = new ExcelCellModel(rowH4_1, 0);
            }

            var row4_c7 = new ExcelCellModel(rowH4_1, 0)
            {
                Text = "wynagrodzenia i składki od nich naliczane",
                Format = format
            };

            var row4_c8 = new ExcelCellModel(rowH4_1, 0)
            {
                Text = "wydatki związane z realizacją ich statusowych zadań",
                Format = format
            };

            //puste ze względu na zducplowanie informacji przeniesionych z W bieżące
            for (int i = 0; i < 7; i++)
            {
                // Covers the five remaining current-expense columns plus capital expenses and
                // investments.
                ExcelCellModel mn_clm_empt = new ExcelCellModel(rowH4_1, 0);

            }


            // Sits under row 3's "w tym:" cell. A single placeholder follows it under the shares
            // column; after 2018, the separate contributions column gets no cell in this row
            // because its row 3 cell is merged down.
            var row4_c16 = new ExcelCellModel(rowH4_1, 0)
            {
                Text = "na programy finansowane z udziałem środków,o których mowa w art. 5 ust. 1 pkt 2 i 3,.",
                Format = format
            };

            //puste ze względu na zdublowanie kolumny poprzedniej
            ExcelCellModel mn_c17 = new ExcelCellModel(rowH4_1, 0);


            return rowH4_1.RenumerateCells();

        }

        /// <summary>
        /// Top-row titles: the identifying columns ending with Plan, then "z tego" and 12 untitled
        /// entries that row 1 covers with the "z tego" merge.
        /// </summary>
        private string[] GetColumnsNames1RowForTableHeader(bool showParagraph)
        {
            string[] outData = new string[] { "Dział", "Rozdział", "§", "Nazwa", "Plan", "z tego", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            // Without paragraphs, the § title is removed, leaving 17 entries.
            if (!showParagraph)
            {
                outData = outData.Where(a => a != "§").ToArray();
            }
            // After 2018, one more untitled entry is appended at the end, giving 18 entries, or 19
            // with §.
            if (BudgetYear > 2018)
            {
                outData = new List<string>(outData) { string.Empty }.ToArray();
            }
            return outData;
        }
    }
}
