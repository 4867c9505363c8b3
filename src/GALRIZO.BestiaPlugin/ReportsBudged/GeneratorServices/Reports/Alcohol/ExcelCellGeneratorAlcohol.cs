/*
 * Builds the in-memory row and cell model for the alcohol budget table. It makes three header
 * rows, then a row for the paragraph 480 summary, then each division of the first section, with
 * each of its chapters and each chapter's vertical rows nested beneath it. GetExcelCellModel
 * stores its input in reportSource first, because the header builder and every row builder read
 * its ShowParagraph flag to decide whether the § column exists. Division and chapter rows share
 * DrawValuesCells for their description and amount cells, while the summary and vertical rows fill
 * their own amount cells. Rows are renumbered once, at the end.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol
{
    public class ExcelCellGeneratorAlcohol
    {
        /// <summary>
        /// Input of the current GetExcelCellModel call, kept so the private builders can read
        /// ShowParagraph. Each call replaces it, so one instance builds one report at a time.
        /// </summary>
        private InputExpenseDataModel reportSource;

        public ExcelRowsModel GetExcelCellModel(InputExpenseDataModel reportDataSource)
        {
            ExcelRowsModel rows = new ExcelRowsModel();
            // Must be assigned before CreateTableWithHeader, which reads
            // reportSource.ShowParagraph to choose between 7 and 8 header columns.
            reportSource = reportDataSource;
            rows.AddRange(CreateTableWithHeader());

            // Only the first section is rendered; with no sections the result holds just the three
            // header rows.
            var expenseTaskModel = reportDataSource.Sections.FirstOrDefault();

            if (expenseTaskModel != null)
            {
                // The paragraph 480 summary row sits directly below the header, ahead of every
                // division.
                rows.Add(GenerateRowPar480(expenseTaskModel.AlcoholParagraph480SummaryModel));
                // Rows are added depth-first (division, then each chapter, then that chapter's
                // vertical rows), so detail lines appear right under their chapter.
                foreach (var div in expenseTaskModel.Divisions)
                {
                    rows.Add(GetDivisionRows(div));

                    foreach (var chapter in div.Chapters)
                    {
                        rows.Add(GetChapterRows(chapter));
                        foreach (var verticalRow in chapter.ChapterVerticalRows)
                        {
                            rows.Add(GetChapterVerticalRow(verticalRow));
                        }
                    }
                }
            }

            return rows.RenumerateRows();
        }

        /// <summary>
        /// Detail row under a chapter. The division and chapter columns stay blank, and the §
        /// column, when shown, carries the row's symbol. Amounts follow the header order: income
        /// fixed at 0, then general, current and asset expense values. The formats here are not
        /// bold, unlike those of division and chapter rows.
        /// </summary>
        private ExcelRowModel GetChapterVerticalRow(ChapterVerticalRows model)
        {
            TableColumnFormatOptions boldGray = TableColumnFormatOptions.GetColumnCenter();
            TableColumnFormatOptions boldCell = TableColumnFormatOptions.GetColumnAlignLeft();
            boldCell.IsWrapText = true;

            ExcelRowModel row = new ExcelRowModel();

            new ExcelCellModel(row)
            {
                Format = boldGray
            };

            new ExcelCellModel(row)
            {
                Format = boldGray
            };

            // Added only when the § column is shown, so the row keeps the header's column count: 8
            // with §, 7 without.
            if (reportSource.ShowParagraph)
            {
                new ExcelCellModel(row)
                {
                    Format = boldGray,
                    Text = model.Symbol
                };
            }

            new ExcelCellModel(row)
            {
                Format = boldCell,
                Text = model.DisplayName
            };

            TableColumnFormatOptions textOptions = TableColumnFormatOptions.GetColumnAlignRight();
            // The income column is written as 0 for this expense line.
            new ExcelCellModel(row)
            {
                Format = textOptions,
                Amount = 0,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = textOptions,
                Amount = model.GeneralValue,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };
            new ExcelCellModel(row)
            {
                Format = textOptions,
                Amount = model.GeneralCurrent,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };
            new ExcelCellModel(row)
            {
                Format = textOptions,
                Amount = model.GeneralAssets,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            return row.RenumerateCells();
        }

        /// <summary>
        /// Division row: symbol in the first column, blank chapter and optional § cells, then the
        /// shared bold description and amount cells.
        /// </summary>
        private ExcelRowModel GetDivisionRows(DivisionExpenseData Model)
        {
            ExcelRowModel row = new ExcelRowModel();
            TableColumnFormatOptions boldGray = TableColumnFormatOptions.GetColumnCenterBold();

            new ExcelCellModel(row)
            {
                Format = boldGray,
                Text = Model.Symbol
            };

            new ExcelCellModel(row)
            {
                Format = boldGray,
                Text = string.Empty
            };

            if (reportSource.ShowParagraph)
            {
                new ExcelCellModel(row)
                {
                    Format = boldGray,
                    Text = string.Empty
                };
            }

            DrawValuesCells(row, Model);

            return row.RenumerateCells();
        }

        /// <summary>
        /// Chapter row: blank division cell, symbol in the second column, blank § cell when shown,
        /// then the same description and amount cells as a division row.
        /// </summary>
        private ExcelRowModel GetChapterRows(ChapterExpenseData Model)
        {
            ExcelRowModel row = new ExcelRowModel();
            TableColumnFormatOptions boldGray = TableColumnFormatOptions.GetColumnCenterBold();

            new ExcelCellModel(row)
            {
                Format = boldGray,
            };

            new ExcelCellModel(row)
            {
                Format = boldGray,
                Text = Model.Symbol
            };

            if (reportSource.ShowParagraph)
            {
                new ExcelCellModel(row)
                {
                    Format = boldGray,
                    Text = string.Empty
                };
            }

            // The chapter is handed over as ExpenseItemData, whose sums fill the amount columns.
            ExpenseItemData sectionSum = Model;
            DrawValuesCells(row, sectionSum);

            row.RenumerateCells();
            return row;
        }
        /// <summary>
        /// Adds the trailing cells shared by division and chapter rows: a wrapped bold description,
        /// income fixed at 0, then GetGeneralSum, GetCurrentSum and GetExpenseAssetsSum. These
        /// match the header's Dochody, Wydatki, Bieżące and Majątkowe columns. Callers add their
        /// leading symbol cells before calling it.
        /// </summary>
        private static void DrawValuesCells(ExcelRowModel row, ExpenseItemData data)
        {
            TableColumnFormatOptions formatNumbericOptions = TableColumnFormatOptions.GetColumnAlignRightBold();
            TableColumnFormatOptions formatTextOptions = TableColumnFormatOptions.GetColumnAlignLeftBold();
            formatTextOptions.IsWrapText = true;
            new ExcelCellModel(row)
            {
                Format = formatTextOptions,
                Text = data.DisplayName
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = 0,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = data.GetGeneralSum,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = data.GetCurrentSum,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = data.GetExpenseAssetsSum,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };
        }

        /// <summary>
        /// Builds the single paragraph 480 summary row. It holds the division, chapter and optional
        /// paragraph symbols, a centered wrapped description, and then the summary's own income,
        /// general, current and asset amounts. It is the one data row whose income column takes a
        /// value from the model instead of a fixed 0.
        /// </summary>
        private ExcelRowModel GenerateRowPar480(AlcoholParagraph480SummaryModel model)
        {
            var row = new ExcelRowModel();
            new ExcelCellModel(row) { Text = model.DivisionSymbol, Format = TableColumnFormatOptions.GetColumnCenter() };
            TableColumnFormatOptions formatNumbericOptions = TableColumnFormatOptions.GetColumnAlignRight();

            new ExcelCellModel(row) { Format = TableColumnFormatOptions.GetColumnCenter(), Text = model.ChapterSymbol };

            if (reportSource.ShowParagraph)
            {
                new ExcelCellModel(row) { Format = TableColumnFormatOptions.GetColumnCenter(), Text = model.ParagraphSymbol };
            }
            var descriptionCell = new ExcelCellModel(row) { Format = TableColumnFormatOptions.GetColumnCenter(), Text = model.Description };
            // Wrapping is switched on after creation, through the cell's own Format.
            descriptionCell.Format.IsWrapText = true;
            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = model.IncomeGeneral,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = model.ExpenseGeneral,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = model.ExpenseCurrent,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            new ExcelCellModel(row)
            {
                Format = formatNumbericOptions,
                Amount = model.ExpnseAssets,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };

            row.RenumerateCells();
            return row;
        }
        /// <summary>
        /// Builds the three header rows. With § shown the top row has 8 names. Columns 0 to 5
        /// (Dział to Wydatki) get MargeRows = 2 to reach into the second row, column 6 ("w tym:")
        /// gets MargeCells = 2 to cover the last two columns, and column 7 is blank. Without §, the
        /// same Length-based rules apply to 7 names.
        /// </summary>
        private List<ExcelRowModel> CreateTableWithHeader()
        {
            ReportTable retTable = new ReportTable();

            ExcelRowModel headerRowTop = new ExcelRowModel();
            string[] tableTopRowTops = GetColumnsNames1RowForTableHeader(reportSource.ShowParagraph);

            for (int i = 0; i < tableTopRowTops.Length; i++)
            {
                var headerCell = new ExcelCellModel(headerRowTop, i)
                {
                    Text = tableTopRowTops[i]
                };
                if (i < (tableTopRowTops.Count() - 2))
                {
                    headerCell.MargeRows = 2;
                }
                if (i == (tableTopRowTops.Count() - 2))
                {
                    headerCell.MargeCells = 2;
                }
                headerCell.Format = TableColumnFormatOptions.GetColumnCenterBold();
            }

            // Repeats the first Length - 2 names at the same indexes, under the cells merged
            // downward, then adds "Bieżące" and "Majątkowe" beneath "w tym:". With § shown, that
            // is indexes 0 to 5 repeated, then 6 and 7.
            ExcelRowModel headerRowSecoundRow = new ExcelRowModel();
            int count = 0;
            for (int i = 0; i < tableTopRowTops.Length - 2; i++)
            {
                new ExcelCellModel(headerRowSecoundRow, count)
                {
                    Text = tableTopRowTops[i],
                    Format = TableColumnFormatOptions.GetColumnCenterBold()
                };
                count++;
            }

            var tableRowSecound = GetColumnsNames2RowForTableHeader();
            foreach (var name in tableRowSecound)
            {
                new ExcelCellModel(headerRowSecoundRow, count)
                {
                    Text = name,
                    Format = TableColumnFormatOptions.GetColumnCenterBold()
                };
                count++;
            }

            // The third row numbers the columns 1..N (1..8 with §) as Decimal-formatted amounts.
            ExcelRowModel tableTopRowNumbericTable = new ExcelRowModel();

            for (int i = 0; i < tableTopRowTops.Length; i++)
            {
                int valueNo = i + 1;
                new ExcelCellModel(tableTopRowNumbericTable, i)
                {
                    Amount = valueNo,
                    FormatColumnType = FormatColumnType.Decimal,
                    Format = TableColumnFormatOptions.GetColumnCenter()
                };
            }

            retTable.TableRows.Add(headerRowTop);
            retTable.TableRows.Add(headerRowSecoundRow);
            retTable.TableRows.Add(tableTopRowNumbericTable);

            return retTable.TableRows;
        }

        /// <summary>
        /// Dropping "§" when it is hidden shrinks the array to 7, so the Length - 2 index used for
        /// merging still lands on "w tym:".
        /// </summary>
        private string[] GetColumnsNames1RowForTableHeader(bool showParagraph)
        {
            string[] noPar = { "Dział", "Rozdział", "§", "Wyszczególnienie", "Dochody", "Wydatki", "w tym:", string.Empty };
            if (!showParagraph)
            {
                return noPar.Where(a => a != "§").ToArray();
            }
            else
            {
                return noPar;
            }
        }

        private string[] GetColumnsNames2RowForTableHeader()
        {
            return new string[] { "Bieżące", "Majątkowe" };
        }
    }
}
