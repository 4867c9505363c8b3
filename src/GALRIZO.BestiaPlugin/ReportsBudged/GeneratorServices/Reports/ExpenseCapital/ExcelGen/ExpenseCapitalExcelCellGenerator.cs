/*
 * Converts an expense report source into spreadsheet rows for a table of capital expenditure.
 * First come two header rows. Then, for each section, each division row is followed by its chapter
 * rows, and under each chapter come either paragraph rows with their task rows or task rows
 * directly. Each section ends with its summary row. The source's ShowParagraph flag, stored when
 * GetExcelCellModel starts, decides whether a "§" column exists. Every row builder adds or omits
 * that cell to match, giving five columns with paragraphs and four without.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital.ExcelGen
{
    internal class ExpenseCapitalExcelCellGenerator
    {
        /// <summary>
        /// Assigned at the start of each GetExcelCellModel call and read by every private row
        /// builder for the ShowParagraph flag.
        /// </summary>
        private InputExpenseDataModel reportSource;

        public ExcelRowsModel GetExcelCellModel(InputExpenseDataModel reportDataSource)
        {
            var ret = new ExcelRowsModel();
            this.reportSource = reportDataSource;
            // The header rows are added before any data, so they open the table.
            ret.AddRange(this.CreateTableWithHeader());
            foreach (var section in reportDataSource.Sections)
            {
                foreach (var division in section.Divisions)
                {
                    ret.Add(this.GetDivisionRows(division));
                    foreach (var chapter in division.Chapters)
                    {
                        ret.Add(this.GetChapterRows(chapter));

                        // With paragraphs shown, tasks are taken from each paragraph. Otherwise
                        // they are taken from the chapter's own CapitalExpenseTasks list, and no
                        // paragraph rows appear.
                        if (this.reportSource.ShowParagraph)
                        {
                            foreach (var paragraph in chapter.Paragraphs)
                            {
                                ret.Add(this.GetParagraphRow(paragraph));
                                foreach (var task in paragraph.CapitalExpenseTasks)
                                {
                                    ret.Add(this.GetTaskRow(task));
                                }
                            }
                        }
                        else
                        {
                            foreach (var task in chapter.CapitalExpenseTasks)
                            {
                                ret.Add(this.GetTaskRow(task));
                            }
                        }
                    }
                }

                // One summary row per section, placed after all of that section's divisions.
                ret.Add(this.GetGeneralSummaryRow(section.SectionSummary));
            }

            return ret.RenumerateRows();
        }

        /// <summary>
        /// Cells are placed in the order they are created. That gives two empty code cells, an
        /// empty paragraph cell only when ShowParagraph is set, the task name, and then the value.
        /// This makes five cells with paragraphs and four without, matching the header.
        /// </summary>
        private ExcelRowModel GetTaskRow(CapitalExpanditureTaskData task)
        {
            var columnCenter = TableColumnFormatOptions.GetColumnAlignRight();

            var ret = new ExcelRowModel();

            var c3 = new ExcelCellModel(ret);
            var c2 = new ExcelCellModel(ret);
            if (this.reportSource.ShowParagraph)
            {
                var c1 = new ExcelCellModel(ret);
            }
            var c4 = new ExcelCellModel(ret, columnCenter) { Text = task.TaskName };
            var c5 = new ExcelCellModel(ret, columnCenter);
            c5.FormatColumnType = FormatColumnType.Decimal2Presicion;
            c5.Amount = task.GeneralValue;
            return ret.RenumerateCells();
        }

        /// <summary>
        /// A division row puts its symbol in the first column and leaves the chapter and optional
        /// paragraph cells empty. The value cells are drawn bold.
        /// </summary>
        private ExcelRowModel GetDivisionRows(DivisionExpenseData Model)
        {
            var ret = new ExcelRowModel();
            var cellMerger = TableColumnFormatOptions.GetColumnCenterBold(true);

            _ = new ExcelCellModel(ret)
            {
                Format = cellMerger,
                Text = Model.Symbol
            };
            _ = new ExcelCellModel(ret)
            {
                Format = cellMerger,
                Text = string.Empty
            };
            if (this.reportSource.ShowParagraph)
            {
                _ = new ExcelCellModel(ret)
                {
                    Format = cellMerger,
                    Text = string.Empty
                };
            }

            DrawValuesCells(ret, Model, true);
            return ret.RenumerateCells();
        }

        /// <summary>
        /// A chapter row leaves the first column empty and puts its symbol in the second column,
        /// indented one level from the division.
        /// </summary>
        private ExcelRowModel GetChapterRows(ChapterExpenseData Model)
        {
            var ret = new ExcelRowModel();

            var cellMerger = TableColumnFormatOptions.GetColumnCenter();
            _ = new ExcelCellModel(ret)
            {
                Format = cellMerger
            };

            _ = new ExcelCellModel(ret)
            {
                Format = cellMerger,
                Text = Model.Symbol
            };
            if (this.reportSource.ShowParagraph)
            {
                _ = new ExcelCellModel(ret)
                {
                    Format = cellMerger,
                    Text = string.Empty
                };
            }

            DrawValuesCells(ret, Model);
            _ = ret.RenumerateCells();

            return ret;
        }

        /// <summary>
        /// This is only called from the ShowParagraph branch, so the check below always adds the
        /// symbol cell in the third column.
        /// </summary>
        private ExcelRowModel GetParagraphRow(ParagraphExpenseData Model)
        {
            var ret = new ExcelRowModel();
            var columnCenter = TableColumnFormatOptions.GetColumnCenter();
            _ = new ExcelCellModel(ret)
            {
                Format = columnCenter
            };

            _ = new ExcelCellModel(ret)
            {
                Format = columnCenter
            };

            if (this.reportSource.ShowParagraph)
            {
                _ = new ExcelCellModel(ret)
                {
                    Format = columnCenter,
                    Text = Model.Symbol
                };
            }

            DrawValuesCells(ret, Model);
            _ = ret.RenumerateCells();

            return ret;
        }

        /// <summary>
        /// Appends the last two columns shared by division, chapter and paragraph rows. These are a
        /// left-aligned wrapped description and a right-aligned amount with two decimal places,
        /// both bold when isBold is true.
        /// </summary>
        private static void DrawValuesCells(ExcelRowModel row, ExpenseItemData data, bool isBold = false)
        {
            var actualAligned = TableColumnFormatOptions.GetColumnAlignRight();
            var descriptionTableColFormat = TableColumnFormatOptions.GetColumnAlignLeft();

            descriptionTableColFormat.IsBold = isBold;
            actualAligned.IsBold = isBold;


            descriptionTableColFormat.IsWrapText = true;

            _ = new ExcelCellModel(row)
            {
                Format = descriptionTableColFormat,
                Text = data.DisplayName
            };
            _ = new ExcelCellModel(row)
            {
                Format = actualAligned,
                Amount = data.GetGeneralSum,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };
        }

        /// <summary>
        /// Produces two rows: the column names first, then a row numbering each column. With
        /// ShowParagraph the numbers are 1 to 5, otherwise 1 to 4.
        /// </summary>
        private List<ExcelRowModel> CreateTableWithHeader()
        {
            var table = new ReportTable();

            var secondTableRow = (index: 0, row: new ExcelRowModel());

            var columnsNames = this.GetColumnsNames1RowForTableHeader(this.reportSource.ShowParagraph);
            for (var i = 0; i < columnsNames.Length; i++)
            {
                // Cells here are given an explicit column index i, unlike the data rows.
                var head = new ExcelCellModel(secondTableRow.row, i)
                {
                    Text = columnsNames[i]
                };
                head.Format = TableColumnFormatOptions.GetColumnCenterBold();
                head.Format.IsWrapText = true;
            }

            var firstRow = new ExcelRowModel();
            for (var i = 0; i < columnsNames.Length; i++)
            {
                var number = i + 1;

                _ = new ExcelCellModel(firstRow, i)
                {
                    Amount = number,
                    FormatColumnType = FormatColumnType.Decimal,
                    Format = TableColumnFormatOptions.GetColumnCenter()
                };
            }

            table.TableRows.Add(secondTableRow.row);
            table.TableRows.Add(firstRow);
            return table.TableRows;
        }

        /// <summary>
        /// The description cell spans cessia columns, and cessia − 1 empty bold cells fill the
        /// spanned positions, so the amount lands in the last column. For example, with
        /// ShowParagraph there is 1 description cell plus 3 fillers, and the amount is the 5th
        /// cell. Without it, there is 1 plus 2, and the amount is the 4th.
        /// </summary>
        private ExcelRowModel GetGeneralSummaryRow(ExpenseSectionSummary sectionSummary)
        {
            var ret = new ExcelRowModel();

            var boldCell = TableColumnFormatOptions.GetColumnAlignRight();
            var columnMerge = TableColumnFormatOptions.GetColumnCenterBold();

            boldCell.IsBold = true;

            var cessia = this.reportSource.ShowParagraph ? 4 : 3;

            _ = new ExcelCellModel(ret)
            {
                Format = columnMerge,
                Text = sectionSummary.Description,
                MargeCells = cessia
            };

            for (var i = 0; i < cessia - 1; i++)
            {
                _ = new ExcelCellModel(ret) { Format = boldCell };
            }

            _ = new ExcelCellModel(ret)
            {
                Format = boldCell,
                Amount = sectionSummary.GeneralSum,
                FormatColumnType = FormatColumnType.Decimal2Presicion
            };
            return ret.RenumerateCells();
        }

        /// <summary>
        /// Returns five names with the paragraph column. Without it, "§" is removed by value,
        /// leaving four names in the same order as the cells in the data rows.
        /// </summary>
        private string[] GetColumnsNames1RowForTableHeader(bool showParagraph)
        {
            var ret = new[]
            {
               "Dział",
               "Rozdział",
               "§",
                "Wyszczególnienie",
                "Wartość"
            };

            if (!showParagraph)
            {
                return ret.Where(a => a != "§").ToArray();
            }

            return ret;
        }
    }
}
