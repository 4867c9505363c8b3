/*
 * Produces Excel rows for the revenue and expenditure report from a RevenueModel. It starts with a
 * four-column header, then renders paragraph items, each followed by its task detail rows when
 * ShowDetails is set. GetExcelCellModel walks the model's Attachments list in order and writes a
 * total row followed by the items for each revenue or expenditure entry. An entry listed twice is
 * rendered twice, and one not listed is omitted. The two single-attachment methods instead put the
 * total after the items. Every public method renumbers rows at the end.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.ExcelGen
{
    #region Using
    using System.Collections.Generic;


    using GALRIZO.BestiaPlugin.ExcellGenerator;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models;
    using GALRIZO.BestiaPlugin.Utils;

    #endregion

    public class RevAndExpendServiceExcel
    {
        #region Fields

        /// <summary>
        /// Set by each public method to the model being rendered. Only GetExcelCellModel reads it
        /// back, to iterate Attachments; the rest of the class uses the parameter directly.
        /// </summary>
        private RevenueModel reportSource;

        #endregion

        public ExcelRowsModel GetExcelCellModel(RevenueModel reportDataSource)
        {
            var resultRows = new ExcelRowsModel();
            this.reportSource = reportDataSource;
            resultRows.AddRange(this.CreateTableWithHeader());
            foreach (var item in this.reportSource.Attachments)
            {
                // Two separate checks rather than else, so a list entry of any other attachment
                // type adds no rows.
                if (item == Enums.AttachmentType.Przychody)
                {
                    resultRows.Add(this.GenerateSummaryRow(reportDataSource.SumGeneralRevenue, "Przychody ogółem:"));
                    resultRows.AddRange(this.GenerateAttachmentItems(reportDataSource.RevenueItems, reportDataSource.ShowDetails));
                }

                if (item == Enums.AttachmentType.Rozchody)
                {
                    resultRows.Add(this.GenerateSummaryRow(reportDataSource.SumGeneralExpenditures, "Rozchody ogółem:"));
                    resultRows.AddRange(this.GenerateAttachmentItems(reportDataSource.ExpendituresItems, reportDataSource.ShowDetails));
                }
            }

            return resultRows.RenumerateRows();
        }

        /// <summary>
        /// Revenue-only layout: the items come first and the total row sits at the bottom, the
        /// reverse of the combined report.
        /// </summary>
        public ExcelRowsModel GetExcelCellOlnyRevenue(RevenueModel reportDataSource)
        {
            var resultRows = new ExcelRowsModel();
            this.reportSource = reportDataSource;
            resultRows.AddRange(this.CreateTableWithHeader());

            resultRows.AddRange(this.GenerateAttachmentItems(reportDataSource.RevenueItems, reportDataSource.ShowDetails));
            resultRows.Add(this.GenerateSummaryRow(reportDataSource.SumGeneralRevenue, "Przychody ogółem:"));
            return resultRows.RenumerateRows();
        }

        /// <summary>
        /// Expenditure-only layout, with the same bottom placement of the total row as the
        /// revenue-only variant.
        /// </summary>
        public ExcelRowsModel GetExcelCellOlnyExpenitaries(RevenueModel reportDataSource)
        {
            var resultRows = new ExcelRowsModel();
            this.reportSource = reportDataSource;
            resultRows.AddRange(this.CreateTableWithHeader());

            resultRows.AddRange(this.GenerateAttachmentItems(reportDataSource.ExpendituresItems, reportDataSource.ShowDetails));
            resultRows.Add(this.GenerateSummaryRow(reportDataSource.SumGeneralExpenditures, "Rozchody ogółem:"));
            return resultRows.RenumerateRows();
        }

        /// <summary>
        /// Four cells to match the header. The title sits under Wyszczególnienie and the amount
        /// under Plan in money format; the LP and paragraph columns stay blank.
        /// </summary>
        private ExcelRowModel GenerateSummaryRow(decimal sumGeneralRevenue, string title)
        {
            TableColumnFormatOptions formatAmount = TableColumnFormatOptions.GetColumnAlignRightBold(true);
            TableColumnFormatOptions formatLeft = TableColumnFormatOptions.GetColumnAlignLeftBold();

            var row = new ExcelRowModel();
            new ExcelCellModel(row, formatLeft);
            new ExcelCellModel(row, formatLeft) { Text = title };
            new ExcelCellModel(row, formatLeft);

            new ExcelCellModel(row, formatAmount) { Amount = sumGeneralRevenue, FormatColumnType = FormatColumnType.Money };
            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// Each item row is followed directly by its detail rows, but only when showDetails is
        /// true. Every call in this class passes the model's flag explicitly.
        /// </summary>
        private IEnumerable<ExcelRowModel> GenerateAttachmentItems(List<RevenueExpendItem> revenueItems, bool showDetails = true)
        {
            var rows = new List<ExcelRowModel>();
            foreach (var item in revenueItems)
            {
                var record = AddRow(item);
                rows.Add(record);
                if (showDetails)
                {
                    foreach (var subitem in item.Details)
                    {
                        rows.Add(this.AddDetaild(subitem));
                    }
                }
            }

            return rows;
        }

        /// <summary>
        /// A detail row has an empty first cell, so it carries no LP number, and a blank paragraph
        /// column. Only the task description and its own amount are filled, keeping it visually
        /// under its parent item.
        /// </summary>
        private ExcelRowModel AddDetaild(RevenueExpendItemDetails detail)
        {
            TableColumnFormatOptions formatAmount = TableColumnFormatOptions.GetColumnAlignRight();
            TableColumnFormatOptions formatLeft = TableColumnFormatOptions.GetColumnAlignRight();

            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenter();
            var row = new ExcelRowModel();
            var nummer = new ExcelCellModel(row, formatLeft) { FormatColumnType = FormatColumnType.Decimal };
            var desc = new ExcelCellModel(row, formatLeft) { Text = detail.Description };
            new ExcelCellModel(row, formatCenter);
            var amount = new ExcelCellModel(row, formatAmount) { Amount = detail.Amount, FormatColumnType = FormatColumnType.Money };
            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// Item row in header order: LP, wrapped description, paragraph symbol and the group total
        /// in money format.
        /// </summary>
        private static ExcelRowModel AddRow(RevenueExpendItem item)
        {
            TableColumnFormatOptions formatAmount = TableColumnFormatOptions.GetColumnAlignRight();
            TableColumnFormatOptions formatLeft = TableColumnFormatOptions.GetColumnAlignLeft();
            formatLeft.IsWrapText = true;
            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenter();
            var row = new ExcelRowModel();
            var nummer = new ExcelCellModel(row, formatCenter) { Text = item.LP.ToString(), FormatColumnType = FormatColumnType.Decimal };
            var desc = new ExcelCellModel(row, formatLeft) { Text = item.Description };
            var paragprah = new ExcelCellModel(row, formatCenter) { Text = item.Paragraph };
            var amount = new ExcelCellModel(row, formatAmount) { Amount = item.Amount, FormatColumnType = FormatColumnType.Money };
            row.RenumerateCells();
            return row;
        }

        /// <summary>
        /// The first header row holds the titles, bold, centered and wrapped. The second numbers
        /// the columns 1 to 4, placing each cell by explicit index i.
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
        /// The newline in the third title breaks it onto two lines inside the wrapped header cell.
        /// </summary>
        private string[] GetColumnsNames1RowForTableHeader() => new[] { "Lp.", "Wyszczególnienie", "Klasyfikacja\n §", "Plan" };
    }
}
