/*
 * Turns an expense report data model into an ExcelRowsModel, a list of spreadsheet rows, in a
 * layout the factory picks. Both generators walk sections, divisions and chapters. For each
 * section they emit optional title rows, a header block and one row per item, then renumber the
 * rows. The vertical layout has six or seven columns with three sums and puts the section total
 * right after the header. The horizontal layout has 17 to 19 columns of indexed values, adds
 * paragraph rows when shown and puts the total last. GetExcelCellModel stores the source in a
 * field the row helpers read, so it must run first.
 */
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using Aspose.Cells;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.ExcelGen;
using GALRIZO.BestiaPlugin.Service.LegalActXml;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports
{
    /// <summary>
    /// Klasa służąca konsumentowi obiektów generacji do zwrócenia wewnętrznego
    /// generatora odpowiedzialnego za stworzenie modelu reprezentującego,
    /// pozycje na arkuszu kalkulacyjnym.
    /// </summary>
    public class ExpenseExcelGeneratorFactory : IExpenseExcelGeneratorAbstractFactory
    {
        #region Methods

        /// <summary>
        /// Metoda zwraca model generacji, zależy od parametru
        /// true = model budowany pionowo
        /// false = model budowany poziomo
        /// </summary>
        /// <param name="isVerticalReport"></param>
        /// <returns></returns>
        public IExpenseExcelGenerator GetGeneratorForOptions(bool isVerticalReport)
        {
            // A new generator is created on every call, so the report source and column count that
            // each one keeps in fields belong to that instance alone.
            if (isVerticalReport)
            {
                return new ExpenseVerticalExcelCellGenerator();
            }

            return new ExpenseHorizontalExcelCellGenerator();
        }

        #endregion Methods
    }

    /// <summary>
    /// Budowanie raportu pionowego przez model ExcelRowsModel, model nazwano Cell a nie Row
    /// gdyz wewnetrzna implementacja biblioteki zazywa takiego nazewnictwa i w przyszlosci
    /// byc moze nie bedzie mozliwa pozniejsza konwersja w zakresie renderowania xsl->pdf
    ///
    /// Zatem konwersja generowanego arkusza moze zadzialac do obslugi excela i renderu xsl->pdf
    /// </summary>
    public class ExpenseVerticalExcelCellGenerator : IExpenseExcelGenerator
    {
        /// <summary>
        /// Set at the start of GetExcelCellModel and read by the row helpers to learn whether the
        /// paragraph (§) column is shown; it stays null until that call.
        /// </summary>
        private InputExpenseDataModel? reportSource;

        /// <summary>
        /// Table width in columns: 7 with the paragraph column, 6 without. It is passed to each
        /// title row, and every row helper produces this many cells.
        /// </summary>
        private int columnInTable = 0;

        #region Methods

        public ExcelRowsModel GetExcelCellModel(InputExpenseDataModel reportDataSource)
        {
            var result = new ExcelRowsModel();
            this.reportSource = reportDataSource;
            columnInTable = this.reportSource.ShowParagraph ? 7 : 6;
            
            foreach (var taskKind in this.reportSource.Sections)
            {
                // When the section shows its task name, a row with empty text and then a row with
                // the task name are placed above the table.
                if (taskKind.ShowTaskName)
                {
                    ExcelParagraphModel paragraph = new(string.Empty, columnInTable,true);
                    result.Add(paragraph);
                    var paragraph2 = new ExcelParagraphModel(taskKind.TaskName, columnInTable,true);
                    result.Add(paragraph2);
                }

                // The header block comes first and the section total right after it, so in this
                // layout the total sits above the divisions rather than at the end.
                result.AddRange(CreateTableWithHeader());
                result.Add(GetGeneralSummaryRow(taskKind.SectionSummary));

                // Rows follow the data tree depth-first: each division is followed by its
                // chapters, and each chapter by its vertical rows, before the next division
                // starts.
                foreach (var division in taskKind.Divisions)
                {
                    result.Add(GetDivisionRows(division));

                    foreach (var chapter in division.Chapters)
                    {
                        result.Add(GetChapterRows(chapter));

                        foreach (var verticalRow in chapter.ChapterVerticalRows)
                        {
                            result.Add(GetChapterVerticalRow(verticalRow));
                        }
                    }
                }
            }

            return result.RenumerateRows();
        }

        /// <summary>
        /// Builds one detail row under a chapter. The division and chapter columns stay empty
        /// because the parent rows already show those symbols. The paragraph column, when shown,
        /// carries the row's Symbol, followed by the wrapped name and the GeneralValue,
        /// GeneralCurrent and GeneralAssets amounts with two decimals. Each cell is created against
        /// excelRow and the row is renumbered at the end, so construction order sets column order.
        /// </summary>
        private ExcelRowModel GetChapterVerticalRow(ChapterVerticalRows model)
        {
            var format = TableColumnFormatOptions.GetColumnCenter(true);
            var formatWrap = TableColumnFormatOptions.GetColumnAlignLeft(true);
            formatWrap.IsWrapText = true;

            // Only rows whose ColumnType is GroupName15 get a bold name; the amount cells stay
            // non-bold either way.
            if (model.ColumnType == VExpenseColumn.GroupName15)
            {
                formatWrap.IsBold = true;
            }
            ExcelRowModel excelRow = new ExcelRowModel();
            var cell = new ExcelCellModel(excelRow)
            {
                Format = format
            };

            var cell2 = new ExcelCellModel(excelRow)
            {
                Format = format
            };

            if (this.reportSource.ShowParagraph)
            {
                var cell8 = new ExcelCellModel(excelRow)
                {
                    Format = format
                };
                cell8.Text = model.Symbol;
            }

            var cell3 = new ExcelCellModel(excelRow)
            {
                Format = formatWrap
            };

            cell3.Text = model.DisplayName;

            var format2 = TableColumnFormatOptions.GetColumnAlignRight(true);
            var cell4 = new ExcelCellModel(excelRow)
            {
                Format = format2
            };

            cell4.Amount = model.GeneralValue;
            cell4.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;

            var cell5 = new ExcelCellModel(excelRow)
            {
                Format = format2
            };

            cell5.Amount = model.GeneralCurrent;
            cell5.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;

            var cell6 = new ExcelCellModel(excelRow)
            {
                Format = format2
            };
            cell6.Amount = model.GeneralAssets;
            cell6.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;

            return excelRow.RenumerateCells();
        }

        /// <summary>
        /// Builds a division row: the symbol goes in the first column, the chapter column and the
        /// optional paragraph column stay blank, and DrawValuesCells appends the name and the three
        /// sums. Example with the paragraph column: 3 symbol cells plus 4 value cells give the 7
        /// table columns.
        /// </summary>
        private ExcelRowModel GetDivisionRows(DivisionExpenseData Model)
        {
            ExcelRowModel excelRow = new ExcelRowModel();
            var format = TableColumnFormatOptions.GetColumnCenter(true);

            var cell = new ExcelCellModel(excelRow)
            {
                Format = format
            };

            cell.Text = Model.Symbol;

            var cell2 = new ExcelCellModel(excelRow)
            {
                Format = format
            };
            cell2.Text = string.Empty;

            if (this.reportSource.ShowParagraph)
            {
                var cell3 = new ExcelCellModel(excelRow)
                {
                    Format = format
                };
                cell3.Text = string.Empty;
            }

            this.DrawValuesCells(excelRow, Model);
            return excelRow.RenumerateCells();
        }

        /// <summary>
        /// Builds the section total row of the vertical layout. The description cell is merged
        /// across the symbol and name columns, and filler cells follow for the rest of the merged
        /// span, so the three sums still land in the last three columns. Example: with the
        /// paragraph column, marge is 4, so 1 description cell and 3 fillers cover columns 1–4 and
        /// the sums fill columns 5–7.
        /// </summary>
        private ExcelRowModel GetGeneralSummaryRow(ExpenseSectionSummary sectionSummary)
        {
            ExcelRowModel excelRow = new ExcelRowModel();
            var format = TableColumnFormatOptions.GetColumnAlignRight(true);
            var format2 = TableColumnFormatOptions.GetColumnCenterBold(true);
            // Bold is set after the format is fetched; the fillers and all three sum cells share
            // this one format object, so all of them are bold.
            format.IsBold = true;
            var marge = this.reportSource.ShowParagraph ? 4 : 3;

            var excelCell = new ExcelCellModel(excelRow)
            {
                Format = format2
            };

            excelCell.Text = sectionSummary.Description;
            excelCell.MargeCells = marge;
            // Runs marge - 1 times because the description cell already takes the first column of
            // the merged span.
            for (int i = 0; i < marge - 1; i++)
            {
                new ExcelCellModel(excelRow) { Format = format };
            }
            excelCell = new ExcelCellModel(excelRow)
            {
                Format = format
            };
            excelCell.Amount = sectionSummary.GeneralSum;
            excelCell.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;

            excelCell = new ExcelCellModel(excelRow)
            {
                Format = format
            };
            excelCell.Amount = sectionSummary.GetCurrentSum;
            excelCell.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;
            excelCell = new ExcelCellModel(excelRow)
            {
                Format = format
            };
            excelCell.Amount = sectionSummary.GetAssetsSum;
            excelCell.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;
            return excelRow.RenumerateCells();
        }

        /// <summary>
        /// Builds a chapter row: the division column stays blank, the chapter symbol goes in the
        /// second column, the optional paragraph column is blank, and DrawValuesCells adds the name
        /// and the three sums.
        /// </summary>
        private ExcelRowModel GetChapterRows(ChapterExpenseData Model)
        {
            ExcelRowModel excelRow = new ExcelRowModel();
            var format = TableColumnFormatOptions.GetColumnCenter(true);
            var cell = new ExcelCellModel(excelRow)
            {
                Format = format
            };

            var cell2 = new ExcelCellModel(excelRow)
            {
                Format = format
            };
            cell2.Text = Model.Symbol;

            if (this.reportSource.ShowParagraph)
            {
                var cell3 = new ExcelCellModel(excelRow)
                {
                    Format = format
                };
                cell3.Text = string.Empty;
            }

            var Model2 = Model as ExpenseItemData;
            this.DrawValuesCells(excelRow, Model2);
            excelRow.RenumerateCells();
            return excelRow;
        }

        /// <summary>
        /// Appends the four value cells shared by division and chapter rows: the wrapped name, then
        /// the general, current and asset sums with two decimals. The caller must already have
        /// added the symbol cells, because these cells follow them.
        /// </summary>
        private void DrawValuesCells(ExcelRowModel row, ExpenseItemData data, bool isBold = false)
        {
            var format = TableColumnFormatOptions.GetColumnAlignRight(true);
            var format2 = TableColumnFormatOptions.GetColumnAlignLeft(true);

            format.IsBold = isBold;
            format2.IsBold = isBold;

            format2.IsWrapText = true;

            var cell2 = new ExcelCellModel(row)
            {
                Format = format2
            };

            cell2.Text = data.DisplayName;

            var cell3 = new ExcelCellModel(row)
            {
                Format = format
            };

            cell3.Amount = data.GetGeneralSum;
            cell3.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;

            var cell4 = new ExcelCellModel(row)
            {
                Format = format
            };

            cell4.Amount = data.GetCurrentSum;
            cell4.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;

            var cell5 = new ExcelCellModel(row)
            {
                Format = format
            };

            cell5.Amount = data.GetExpenseAssetsSum;
            cell5.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;
        }

        /// <summary>
        /// Builds the three header rows of the vertical table and returns them in order. Row one
        /// holds the names: the first ones are merged down over two rows and the second-to-last is
        /// merged across two columns. Row two repeats those first names under the vertical merges
        /// and puts the two expense kinds under the horizontal merge. Row three numbers the columns
        /// from 1.
        /// </summary>
        private List<ExcelRowModel> CreateTableWithHeader()
        {
            var reportModel = new ReportTable();

            ExcelRowModel row = new ExcelRowModel();

            string[] columnDisplayNames = GetColumnsNames1RowForTableHeader(this.reportSource.ShowParagraph);
            for (int i = 0; i < columnDisplayNames.Length; i++)
            {
                ExcelCellModel headerCell = new(row, i)
                {
                    Text = columnDisplayNames[i]
                };

                // Example with the paragraph column: there are 7 names, so indices 0 to 4 (Dział
                // through the total expense header) span two rows, index 5 ("w tym:") spans
                // indices 5 and 6, and index 6 is the empty placeholder under that merge.
                if (i < columnDisplayNames.Count() - 2)
                {
                    headerCell.MargeRows = 2;
                }

                if (i == columnDisplayNames.Count() - 2)
                {
                    headerCell.MargeCells = 2;
                }

                headerCell.Format = TableColumnFormatOptions.GetColumnCenterBold(true);
                headerCell.Format.IsWrapText = true;
            }

            var row2 = new ExcelRowModel();

            int counter = 0;
            // The counter keeps running past the repeated names, so the two second-row expense
            // headers land at the indices covered by the horizontally merged cell, e.g. 5 and 6
            // when there are 7 names.
            for (int i = 0; i < columnDisplayNames.Length - 2; i++)
            {
                ExcelCellModel headerCell = new(row2, counter++)
                {
                    Text = columnDisplayNames[i]
                };

                headerCell.Format = TableColumnFormatOptions.GetColumnCenterBold(true);
            }

            var fromffsetColumns = GetColumnsNames2RowForTableHeader();
            foreach (var columnName in fromffsetColumns)
            {
                ExcelCellModel headerCell = new(row2, counter++)
                {
                    Text = columnName
                };
                headerCell.Format = TableColumnFormatOptions.GetColumnCenterBold(true);
                headerCell.Format.IsWrapText = true;
            }

            var row3 = new ExcelRowModel();
            // Column numbers are stored as amounts from 1 up to the column count, e.g. 1 to 6
            // without the paragraph column.
            for (int i = 0; i < columnDisplayNames.Length; i++)
            {
                var v = i + 1;
                ExcelCellModel headerCell = new(row3, i)
                {
                    Amount = v,
                    FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal
                };

                headerCell.Format = TableColumnFormatOptions.GetColumnCenter(true);
            }

            // Rows are added in display order because the caller appends the returned list as it
            // is.
            reportModel.TableRows.Add(row);
            reportModel.TableRows.Add(row2);
            reportModel.TableRows.Add(row3);

            return reportModel.TableRows;
        }

        /// <summary>
        /// Pobiera dane do pierwszego wiersza naglowka
        /// </summary>
        /// <returns></returns>
        private string[] GetColumnsNames1RowForTableHeader(bool showParagraph)
        {
            // Seven names in column order. The last two are the "w tym:" label and an empty cell
            // that its two-column merge covers, and CreateTableWithHeader relies on these two
            // staying last.
            var columns = new string[]
            {
                "Dział",
                "Rozdział",
                "§",
                "Nazwa",
                ReportHeaderName.WydatkiOgolem,
                "w tym:",
                ""
            };
            // Removing only the § entry gives six names and leaves the last two in place, so the
            // merge logic in CreateTableWithHeader still applies.
            if (showParagraph == false)
            {
                return columns.Where(a => a != "§").ToArray();
            }
            return columns;
        }

        /// <summary>
        /// The two expense kinds shown under the "w tym:" merge; their count must match the two
        /// columns that merge spans.
        /// </summary>
        private string[] GetColumnsNames2RowForTableHeader()
        {
            var columns = new string[]
            {
                ReportHeaderName.WydatkiBiezace,
                ReportHeaderName.WydatkiMajatkowe,
            };
            return columns;
        }

        #endregion Methods
    }

    /// <summary>
    /// Budowania raportu poziomego przez model ExcelRowsModel, model nazwano Cell a nie Row
    /// gdyz wewnetrzna implementacja biblioteki zazywa takiego nazewnictwa i w przyszlosci
    /// byc moze nie bedzie mozliwa pozniejsza konwersja w zakresie renderowania xsl->pdf
    ///
    /// Zatem konwersja generowanego arkusza moze zadzialac do obslugi excela i renderu xsl->pdf
    /// </summary>
    public class ExpenseHorizontalExcelCellGenerator : IExpenseExcelGenerator
    {
        /// <summary>
        /// First index passed to GetColumnValue. Values are read from this index up to an exclusive
        /// end of 19 or 20, giving 14 or 15 amounts per row.
        /// </summary>
        private const int firstExpenseColumn = 5;

        /// <summary>
        /// Read from the report source at the start of each GetExcelCellModel call; years after
        /// 2018 add one value column to every data row and total row.
        /// </summary>
        public int BudgetYear { get; private set; }
        int columnInTable = 0;
        InputExpenseDataModel? reportSource;
        ExpenseHorizontalTableHeader tableHeaderService;
        public ExpenseHorizontalExcelCellGenerator()
        {
            // Created once per generator and asked for a new header block for every section.
            this.tableHeaderService = new ExpenseHorizontalTableHeader();
        }

        #region Methods

        public ExcelRowsModel GetExcelCellModel(InputExpenseDataModel reportDataSource)
        {
            this.BudgetYear = reportDataSource.GetBudgetYear();
            var result = new ExcelRowsModel();
            this.reportSource = reportDataSource;
            // Example: with the paragraph column and year 2019, 18 + 1 = 19, matching 4 symbol and
            // name cells plus 15 amounts; without it and year 2018, 17 = 3 + 14.
            this.columnInTable = this.reportSource.ShowParagraph ? 18 : 17;
            if (this.BudgetYear > 2018)
            {
                this.columnInTable = this.columnInTable + 1;
            }

            // For each section: optional title rows, a header block, the item rows and finally the
            // total row. Unlike the vertical layout, the total comes after the data.
            foreach (var all in this.reportSource.Sections)
            {
                if (all.ShowTaskName == true)
                {
                    ExcelParagraphModel paragraph = new(string.Empty, columnInTable, true);

                    result.Add(paragraph);
                    var paragraph2 = new ExcelParagraphModel(all.TaskName, columnInTable, true);
                    result.Add(paragraph2);
                }
                result.AddRange(this.tableHeaderService.CreateTableWithHeader(this.reportSource));

                foreach (var division in all.Divisions)
                {
                    result.Add(this.AddRow(division));
                    foreach (var chapter in division.Chapters)
                    {
                        result.Add(this.AddRow(chapter));
                        // Paragraph rows are emitted only when the paragraph column is shown;
                        // otherwise rows stop at chapter level.
                        if (this.reportSource.ShowParagraph)
                        {
                            foreach (var paragraph in chapter.Paragraphs)
                            {
                                result.Add(this.AddRow(paragraph));
                            }
                        }
                    }
                }

                result.Add(this.GetGeneralSummaryRow(all));
            }

            return result.RenumerateRows();
        }

        /// <summary>
        /// Builds the section total row: a bold "Wydatki razem" cell merged across the symbol and
        /// name columns, fillers for the rest of that span, then one amount per value index from
        /// the section's column summary. Its end index must match the one in AddRow so the totals
        /// line up under the data columns.
        /// </summary>
        private ExcelRowModel GetGeneralSummaryRow(ExpenseTaskKindSection section)
        {
            var excelRow = new ExcelRowModel();
            var excelCell = new ExcelCellModel(excelRow)
            {
                Format = TableColumnFormatOptions.GetColumnAlignLeftBold(true),
                Text = "Wydatki razem",
                MargeCells = this.reportSource.ShowParagraph ? 4 : 3
            };
            for (int i = 0; i < excelCell.MargeCells - 1; i++)
            {
                new ExcelCellModel(excelRow)
                {
                    Format = TableColumnFormatOptions.GetColumnAlignLeftBold(true)
                };
            }

            ExpenseRowColumnSummary columnSummarySection = section.GetExpenseRowColumnSummary();

            // The year 2018 itself takes the shorter range: endPosition 19 reads indices 5 to 18
            // (14 amounts), and later years read 5 to 19 (15 amounts).
            int endPosition = BudgetYear > 2018 ? 20 : 19;
            for (int i = firstExpenseColumn; i < endPosition; i++)
            {
                var val = columnSummarySection.GetColumnValue(i);
                excelCell = new ExcelCellModel(excelRow)
                {
                    Format = TableColumnFormatOptions.GetColumnAlignRight(true)
                };
                excelCell.Amount = val;
                excelCell.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;
            }

            return excelRow.RenumerateCells();
        }

        /// <summary>
        /// Builds one data row for a division, chapter or paragraph item. Unlike the vertical
        /// layout, every row fills the division and chapter symbols (and the paragraph symbol when
        /// shown) from the item's own getters, followed by the wrapped name and its column values.
        /// </summary>
        private ExcelRowModel AddRow(ExpenseItemData Model)
        {
            ExcelRowModel excelRow = new ExcelRowModel();

            var format = TableColumnFormatOptions.GetColumnAlignRight(true);

            var format2 = TableColumnFormatOptions.GetColumnAlignLeft(true);
            var format3 = TableColumnFormatOptions.GetColumnCenter(true);

            var excelCell = new ExcelCellModel(excelRow)
            {
                Format = format3
            };

            excelCell.Text = Model.GetDivisionSymbol();
            excelCell = new ExcelCellModel(excelRow)
            {
                Format = format3
            };

            excelCell.Text = Model.GetChapterSymbol();

            if (this.reportSource.ShowParagraph)
            {
                excelCell = new ExcelCellModel(excelRow)
                {
                    Format = format3
                };

                excelCell.Text = Model.GetParagraphSymbol();
            }

            var wrapFormat = TableColumnFormatOptions.GetColumnAlignLeft(true);
            wrapFormat.IsWrapText = true;
            excelCell = new ExcelCellModel(excelRow)
            {
                Format = wrapFormat
            };

            excelCell.Text = Model.DisplayName;

            TableColumnFormatOptions.GetColumnAlignRight(true);
            // Same range rule as GetGeneralSummaryRow, written the other way round: 20 by default,
            // 19 for 2018 and earlier.
            int endPosition = 20;
            if(BudgetYear <= 2018)
            {
                endPosition = 19;
            }
            for (int i = firstExpenseColumn; i < endPosition; i++)
            {
                // Values come from the item's own ColumnSummary by index, so cell order follows
                // the index order read here.
                var val = Model.ColumnSummary.GetColumnValue(i);
                excelCell = new ExcelCellModel(excelRow)
                {
                    Format = format
                };
                excelCell.Amount = val;
                excelCell.FormatColumnType = GALRIZO.BestiaPlugin.ExcellGenerator.FormatColumnType.Decimal2Presicion;
            }

            excelRow.RenumerateCells();
            return excelRow;
        }
        #endregion Methods
    }
}
