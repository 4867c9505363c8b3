/*
 * Turns a task-assigned income/expense report model into Excel rows. It emits a two-row header
 * (column titles, then the numbers 1 to 6), followed by a bold overall row with total income and
 * expense, then one row per report record laid out by its type. Division, chapter and paragraph
 * rows put their symbol in the first, second or third column and leave the other two blank. All
 * three then share the description, income and expense cells added by AddDescriptionAndAmounts.
 * Records of any other type produce no row, and row numbers are assigned once at the end.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.ExcelGen
{
    #region Using

    using System.Collections.Generic;


    using GALRIZO.BestiaPlugin.ExcellGenerator;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models;
    using GALRIZO.BestiaPlugin.Service.LegalActXml;
    using GALRIZO.BestiaPlugin.Utils;

    #endregion

    public class IncomeExpenseTaskAssignedExcelGenerator
    {
        #region Methods

        public ExcelRowsModel GetExcelCellModel(TaskAssigndedIcomeExpenseReportModel reportDataSource)
        {
            var resultRows = new ExcelRowsModel();
            var model = reportDataSource;
            resultRows.AddRange(this.CreateTableWithHeader());
            // The overall total comes directly after the header, ahead of every division row.
            resultRows.Add(this.AddGeneralSummaryRow(reportDataSource.IncomeSum, reportDataSource.ExpenseSum));
            foreach (var record in model.ReportRows)
            {
                // A record whose type matches none of the three cases is skipped silently.
                switch (record.ReportRecordType)
                {
                    case ReportRecordTypeTaskAssignded.Division:
                        resultRows.Add(this.DrawDivisionRow(record));
                        break;
                    case ReportRecordTypeTaskAssignded.Chapter:
                        resultRows.Add(this.DrawChapterRow(record));
                        break;
                    case ReportRecordTypeTaskAssignded.Paragraph:
                        resultRows.Add(this.DrawParagraphRow(record));
                        break;
                }
            }

            // Renumbering runs once after all rows exist, so numbers follow the final order of
            // header, total and record rows.
            return resultRows.RenumerateRows();
        }

        /// <summary>
        /// Produces six cells to match the six header columns. The label cell merges four columns;
        /// the three blank cells occupy the rest of that span, then income and expense follow with
        /// two-decimal formatting.
        /// </summary>
        private ExcelRowModel AddGeneralSummaryRow(decimal income, decimal expense)
        {
            TableColumnFormatOptions formatAmount = TableColumnFormatOptions.GetColumnAlignRightBold();
            TableColumnFormatOptions formatLeft = TableColumnFormatOptions.GetColumnAlignLeftBold();

            var row = new ExcelRowModel();
            // The merge covers Dział, Rozdział, § and Wyszczególnienie, so the totals land under
            // Dochody and Wydatki.
            var nummer = new ExcelCellModel(row, formatLeft) { MargeCells = 4, Text = ReportHeaderName.Ogolem };
            new ExcelCellModel(row, formatLeft);
            new ExcelCellModel(row, formatLeft);
            new ExcelCellModel(row, formatLeft);
            var prz = new ExcelCellModel(row, formatAmount) { Amount = income, FormatColumnType = FormatColumnType.Decimal2Presicion };
            var roz = new ExcelCellModel(row, formatAmount) { Amount = expense, FormatColumnType = FormatColumnType.Decimal2Presicion };
            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// The division symbol goes in the first column, with blank chapter and paragraph columns
        /// after it.
        /// </summary>
        private ExcelRowModel DrawDivisionRow(TaskAssigndedIcomeExpenseReportRecordArguments item)
        {
            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenterBold();
            var row = new ExcelRowModel();
            var dzial = new ExcelCellModel(row, formatCenter) { Text = item.DivisionSymbol };
            new ExcelCellModel(row, formatCenter);
            new ExcelCellModel(row, formatCenter);
            AddDescriptionAndAmounts(item, row);

            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// Appends the last three of the six columns for every record row. The isBold flag makes
        /// division and chapter rows bold and paragraph rows plain. The description wraps so long
        /// names stay within the column.
        /// </summary>
        private static void AddDescriptionAndAmounts(TaskAssigndedIcomeExpenseReportRecordArguments item, ExcelRowModel row, bool isBold = true)
        {
            TableColumnFormatOptions formatAmount = TableColumnFormatOptions.GetColumnAlignRight();
            formatAmount.IsBold = isBold;
            TableColumnFormatOptions formatLeft = TableColumnFormatOptions.GetColumnAlignLeft();
            formatLeft.IsBold = isBold;
            formatLeft.IsWrapText = true;
            var description = new ExcelCellModel(row, formatLeft) { Text = item.Description };
            var prz = new ExcelCellModel(row, formatAmount) { Amount = item.IncomeValue, FormatColumnType = FormatColumnType.Decimal2Presicion };
            var roz = new ExcelCellModel(row, formatAmount) { Amount = item.ExpenseValue, FormatColumnType = FormatColumnType.Decimal2Presicion };
        }

        /// <summary>
        /// The first column is left blank so the chapter symbol falls under Rozdział.
        /// </summary>
        private ExcelRowModel DrawChapterRow(TaskAssigndedIcomeExpenseReportRecordArguments item)
        {
            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenterBold();
            var row = new ExcelRowModel();
            new ExcelCellModel(row, formatCenter);
            var dzial = new ExcelCellModel(row, formatCenter) { Text = item.ChapterSymbol };
            new ExcelCellModel(row, formatCenter);
            AddDescriptionAndAmounts(item, row);

            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// Uses non-bold centering and passes false below, so paragraph rows are the only plain
        /// record rows.
        /// </summary>
        private ExcelRowModel DrawParagraphRow(TaskAssigndedIcomeExpenseReportRecordArguments item)
        {
            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenter();
            var row = new ExcelRowModel();
            new ExcelCellModel(row, formatCenter);
            new ExcelCellModel(row, formatCenter);
            var dzial = new ExcelCellModel(row, formatCenter) { Text = item.ParagraphSymbol };
            AddDescriptionAndAmounts(item, row, false);

            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// The first header row holds the titles, centered, bold and wrapped. The second numbers
        /// each column from 1, giving 1 to 6 here. Both rows place cells by explicit column index
        /// i.
        /// </summary>
        private List<ExcelRowModel> CreateTableWithHeader()
        {
            var resultTable = new ReportTable();
            var row = new ExcelRowModel();
            var columns = this.GetColumnsNames1RowForTableHeader();
            for (int i = 0; i < columns.Length; i++)
            {
                var cel1 = new ExcelCellModel(row, i) { Text = columns[i], Format = TableColumnFormatOptions.GetColumnCenterBold() };
                cel1.Format.IsWrapText = true;
            }

            var rowNummerts = new ExcelRowModel();
            for (int i = 0; i < columns.Length; i++)
            {
                var x = i + 1;
                var cel2 = new ExcelCellModel(rowNummerts, i) { Amount = x, FormatColumnType = FormatColumnType.Decimal, Format = TableColumnFormatOptions.GetColumnCenter() };
            }

            resultTable.TableRows.Add(row);
            resultTable.TableRows.Add(rowNummerts);
            return resultTable.TableRows;
        }

        /// <summary>
        /// The order of these names sets the column order; every data row above creates its cells
        /// in the same six-column order.
        /// </summary>
        private string[] GetColumnsNames1RowForTableHeader() => new[] { "Dział", "Rozdział", "§", "Wyszczególnienie", "Dochody", "Wydatki" };

        #endregion
    }
}
