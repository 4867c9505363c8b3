/*
 * Flattens an IncomeReportModel into a numbered list of Excel rows. Each section gets optional
 * title rows, a two-row header, a current-income block and an asset-income block. Each block is
 * built from division, chapter and paragraph rows and followed by its totals unless the instance
 * renders task-assigned data. Every data row and total row is followed by a second row carrying
 * the in-group amount under a fixed caption. Every row builder reads the column count from a
 * field, which is five or four depending on chapter visibility, so that field must be settled
 * before any row is built.
 */
using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class SectionsToRowModelIncomeServiceExcel
    {
        /// <summary>
        /// When true, the current, asset and general section totals are left out; the final
        /// all-kinds summaries are still written.
        /// </summary>
        private readonly bool isTaskAssignedRender;

        private int[] defaultColWidth = new[] { 5, 5, 5, 40, 20 };
        /// <summary>
        /// Caption of every in-group row, used both under data rows and under each summary row.
        /// </summary>
        private string textSummInGroup  = "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3";

        /// <summary>
        /// Column count read by all row builders: 5 with the Rozdział column, 4 without.
        /// GetDocumentSections only lowers it to 4, and nothing here sets it back to 5.
        /// </summary>
        private int columnInTable = 5;

        public SectionsToRowModelIncomeServiceExcel(bool isTaskAssignedRendere =false)
        {
            this.isTaskAssignedRender = isTaskAssignedRendere;
        }

        public ExcelRowsModel GetDocumentSections(IncomeReportModel model)
        {
            ExcelRowsModel list = new ExcelRowsModel();

            // This must happen before any row is built, because header names, cell positions and
            // merge widths all derive from columnInTable.
            if (!model.IsShowChapterColumnVisible)
                columnInTable = 4;

            foreach (var item in model.DataTableSections)
            {
                // A titled section starts with an empty merged spacer row, then the merged title
                // row.
                if (item.ShowTitle)
                {
                    ExcelParagraphModel emptyParag = new ExcelParagraphModel(string.Empty, columnInTable, true);
                    list.Add(emptyParag);

                    ExcelParagraphModel sectionTitle = new ExcelParagraphModel(item.SectionTitle, columnInTable,true);
                    list.Add(sectionTitle);
                }

                // Each section repeats its own header, so a grouped report gets one complete table
                // per task kind.
                list.AddRange(this.CreateTableWithHeader());
                list.Add(this.AddTablePartDescriptionRow("Bieżące"));
                list.AddRange(this.DrawTableItems(model.IsShowChapterColumnVisible, item.CurrentsDivisionGroup));

                // Only the current-income total goes here; the asset and general totals follow the
                // asset block.
                if(!isTaskAssignedRender)
                 list.AddRange(this.AddPartSummaryRowList(item.SummaryRecord.Currents));

                list.Add(this.AddTablePartDescriptionRow("Majątkowe"));
                list.AddRange(this.DrawTableItems(model.IsShowChapterColumnVisible, item.AssetsDivisionGroup));

                if (!isTaskAssignedRender)
                {
                    list.AddRange(this.AddPartSummaryRowList(item.SummaryRecord.Assets));
                    list.AddRange(this.AddPartSummaryRowList(item.SummaryRecord.General));
                }
            }

            // Spacer row between the last section and the all-kinds summaries; each summary adds a
            // main row and an in-group row.
            list.Add(new ExcelParagraphModel(string.Empty, columnInTable, true));

            foreach (var income in model.IncomeSummaryArgs)
                list.AddRange(this.AddPartSummaryRowList(income));

            // Indices are assigned last, in list order, so the builders above never set them. For
            // example, a titled first section gives spacer 0, title 1, and header rows 2 and 3.
            int index = 0;
            foreach (var item in list)
            {
                item.RowIndex = index;
                index++;
            }
            return list;
        }

        /// <summary>
        /// With chapters visible, each division is followed by its chapters, and each chapter by
        /// its paragraphs. Without chapters, paragraphs follow the division directly. Every item
        /// contributes two rows: its own row and its in-group row.
        /// </summary>
        private List<ExcelRowModel> DrawTableItems(bool IsShowChapterColumnVisible, List<DivisionIncomeDataItem> DivisionGroup)
        {
            List<ExcelRowModel> Rows = new List<ExcelRowModel>();

            foreach (var division in DivisionGroup)
            {
                var divisionRow = this.GetDivisionRows(division, columnInTable);
                Rows.AddRange(divisionRow);

                if (IsShowChapterColumnVisible)
                {
                    foreach (var item in division.Chapters)
                    {
                        Rows.AddRange(this.GetChapterRows(item, this.columnInTable));
                        foreach (var pitem in item.Paragraphs)
                            Rows.AddRange(this.GetParagrapthRows(pitem, this.columnInTable));
                    }
                }
                else
                    foreach (var pitem in division.Paragraphs)
                        Rows.AddRange(this.GetParagrapthRows(pitem, this.columnInTable));
            }

            return Rows;
        }

        /// <summary>
        /// Division number in column 0, blank fillers up to the name column, name in columnCount-2
        /// and general amount in the last column. With 5 columns: number 0, fillers 1 and 2, name
        /// 3, amount 4. With 4 columns: number 0, filler 1, name 2, amount 3.
        /// </summary>
        private List<ExcelRowModel> GetDivisionRows(DivisionIncomeDataItem chapters, int columnCount)
        {
            List<ExcelRowModel> rows = new List<ExcelRowModel>();
            TableColumnFormatOptions rightFormat = TableColumnFormatOptions.GetColumnAlignRight(true);
            TableColumnFormatOptions leftFormat = TableColumnFormatOptions.GetColumnAlignLeft(true);
            TableColumnFormatOptions centerFormat = TableColumnFormatOptions.GetColumnCenter(true);
            leftFormat.IsWrapText = true;

            ExcelRowModel chapterRow = new ExcelRowModel();
            rows.Add(chapterRow);

            // The cell variables are not used afterwards; each cell is tied to its row through the
            // constructor argument.
            var divisionNumber = new ExcelCellModel(chapterRow, 0) { Format = centerFormat, Text = chapters.Number };

            for (int i = 1; i < columnCount - 2; i++)
            {
                var filler = new ExcelCellModel(chapterRow, i) { Format = leftFormat };
            }

            var chapterName = new ExcelCellModel(chapterRow, columnCount - 2) { Format = leftFormat, Text = chapters.DisplayText };
            var chapterOwner = new ExcelCellModel(chapterRow, columnCount - 1) { Format = rightFormat, Amount = chapters.ValueGeneral, FormatColumnType = ExcellGenerator.FormatColumnType.Decimal2Presicion};

            this.AddSecendRowIdTableData(chapters, columnCount, rows, rightFormat, leftFormat);

            return rows;
        }

        /// <summary>
        /// Reached only when chapters are shown, which means 5 columns: column 0 blank, chapter
        /// number in 1, filler in 2, name in 3, amount in 4.
        /// </summary>
        private List<ExcelRowModel> GetChapterRows(ChapterIncomeDataItem chapter, int columnCount)
        {
            List<ExcelRowModel> rows = new List<ExcelRowModel>();
            TableColumnFormatOptions rightFormat = TableColumnFormatOptions.GetColumnAlignRight(true);
            TableColumnFormatOptions leftFormat = TableColumnFormatOptions.GetColumnAlignLeft(true);
            TableColumnFormatOptions centerFormat = TableColumnFormatOptions.GetColumnCenter(true);
            leftFormat.IsWrapText = true;

            ExcelRowModel chapterRow = new ExcelRowModel();
            rows.Add(chapterRow);

            var chapterDivision = new ExcelCellModel(chapterRow, 0) { Format = leftFormat};
            var divisionNumber = new ExcelCellModel(chapterRow, 1) { Format = centerFormat, Text = chapter.Number };

            for (int i = 2; i < columnCount - 2; i++)
            {
                var filler = new ExcelCellModel(chapterRow, i) { Format = leftFormat };
            }

            var chapterName = new ExcelCellModel(chapterRow, columnCount - 2) { Format = leftFormat, Text = chapter.DisplayText };
            var chapterOwner = new ExcelCellModel(chapterRow, columnCount - 1) { Format = rightFormat, Amount = chapter.ValueGeneral, FormatColumnType = ExcellGenerator.FormatColumnType.Decimal2Presicion };


            this.AddSecendRowIdTableData(chapter, columnCount, rows, rightFormat, leftFormat);

            return rows;
        }

        /// <summary>
        /// Leaves the leading columns blank and puts the paragraph number in columnCount-3, the §
        /// column. With 5 columns that is column 2, with the name in 3 and the amount in 4.
        /// </summary>
        private List<ExcelRowModel> GetParagrapthRows(ParagraphIncomeDataItem chapter, int columnCount)
        {
            List<ExcelRowModel> rows = new List<ExcelRowModel>();

            TableColumnFormatOptions rightFormat = TableColumnFormatOptions.GetColumnAlignRight(true);
            TableColumnFormatOptions leftFormat = TableColumnFormatOptions.GetColumnAlignLeft(true);
            TableColumnFormatOptions centerFormat = TableColumnFormatOptions.GetColumnCenter(true);
            leftFormat.IsWrapText = true;

            ExcelRowModel chapterRow = new ExcelRowModel();
            rows.Add(chapterRow);

            var chapterDivision = new ExcelCellModel(chapterRow, 0) { Format = leftFormat};
            var chapterNumber = new ExcelCellModel(chapterRow, 1) { Format = leftFormat };
            var paragraphNumber = new ExcelCellModel(chapterRow, columnCount - 3) { Format = centerFormat,  Text= chapter.Number };

            var chapterName = new ExcelCellModel(chapterRow, columnCount - 2) { Format = leftFormat, Text = chapter.DisplayText };
            var chapterOwner = new ExcelCellModel(chapterRow, columnCount - 1) { Format = rightFormat, Amount = chapter.ValueGeneral, FormatColumnType = ExcellGenerator.FormatColumnType.Decimal2Presicion };


            this.AddSecendRowIdTableData(chapter, columnCount, rows, rightFormat, leftFormat);

            return rows;
        }

        /// <summary>
        /// Builds the row under an item: blank cells up to the caption, the fixed caption in
        /// columnCount-2, and the item's ValueInGroup in the last column. Callers pass their
        /// right-aligned format as amountFormat and their wrapping left-aligned format as
        /// centerFormat.
        /// </summary>
        private void AddSecendRowIdTableData(IncomeDataItem chapter, int columnCount, List<ExcelRowModel> rows, TableColumnFormatOptions amountFormat, TableColumnFormatOptions centerFormat)
        {
            ExcelRowModel inGroupSumaryRow = new ExcelRowModel();

            for (int i = 0; i < columnCount -2; i++)
                new ExcelCellModel(inGroupSumaryRow, i) { Format = centerFormat };

            var summaryName = new ExcelCellModel(inGroupSumaryRow, columnCount - 2) { Format = centerFormat, Text = textSummInGroup };
            var summaryAmount = new ExcelCellModel(inGroupSumaryRow, columnCount - 1) { Format = amountFormat, Amount = chapter.ValueInGroup, FormatColumnType = ExcellGenerator.FormatColumnType.Decimal2Presicion };

            // Added after the item's own row, so the in-group line sits directly below it.
            rows.Add(inGroupSumaryRow);
        }

        /// <summary>
        /// A bold centred label merged across every column, with the text in cell 0. Cells 1 to
        /// columnInTable-1 are also created in the same format; with 5 columns that is cells 1 to
        /// 4.
        /// </summary>
        private ExcelRowModel AddTablePartDescriptionRow(string cellText)
        {
            ExcelRowModel emptyRow = new ExcelRowModel();
            ExcelCellModel cell = new ExcelCellModel(emptyRow, 0) { MargeCells = this.columnInTable, Format = TableColumnFormatOptions.GetColumnCenterBold(true), Text = cellText };

            for (int i = 1; i < this.columnInTable; i++)
            {
                var cel = new ExcelCellModel(emptyRow, i) { Format = TableColumnFormatOptions.GetColumnCenterBold(true) };
            }

            return emptyRow;
        }

        /// <summary>
        /// Each summary takes two rows: the bold description with ValueGeneral, then the fixed
        /// caption with ValueInGroup.
        /// </summary>
        private List<ExcelRowModel> AddPartSummaryRowList(GALRIZO.BestiaPlugin.Service.IncomeReports.IncomeSummaryArgs valueModel)
        {
            List<ExcelRowModel> summaryRows = new List<ExcelRowModel>();

            ExcelRowModel mainRow = this.AddPartSummaryRow(
                valueModel.RowDescription,
                TableColumnFormatOptions.GetColumnAlignLeftBold(true),
                valueModel.ValueGeneral,
                TableColumnFormatOptions.GetColumnAlignRightBold(true));

            ExcelRowModel subRow = this.AddPartSummaryRow(
                this.textSummInGroup,
                TableColumnFormatOptions.GetColumnAlignLeft(true),
                valueModel.ValueInGroup,
                TableColumnFormatOptions.GetColumnAlignRightBold(true));

            summaryRows.Add(mainRow);
            summaryRows.Add(subRow);

            return summaryRows;
        }

        /// <summary>
        /// The text is merged across all but the last column, and the amount sits in the last. With
        /// 5 columns the text spans 0 to 3 and the amount is in 4; with 4 columns it spans 0 to 2
        /// and the amount is in 3.
        /// </summary>
        private ExcelRowModel AddPartSummaryRow(string cellText, TableColumnFormatOptions textOptions, decimal ammount, TableColumnFormatOptions amountOptions)
        {
            ExcelRowModel BudgetEdittedRow = new ExcelRowModel();
            ExcelCellModel cell = new ExcelCellModel(BudgetEdittedRow, 0) { MargeCells = columnInTable - 1  };
            cell.Format = textOptions;
            cell.Format.IsWrapText = true;
            cell.Text = cellText;

            for (int i = 1; i < this.columnInTable - 1; i++)
            {
                var filler = new ExcelCellModel(BudgetEdittedRow, i) {  Format = textOptions };
                filler.Text = string.Empty;
                filler.ColumnNumber = i;
                // Fillers end up with plain left alignment, replacing the textOptions given in the
                // initializer.
                filler.Format = TableColumnFormatOptions.GetColumnAlignLeft(true);

            }

            var cellBudget = new ExcelCellModel(BudgetEdittedRow, columnInTable - 1) { ColumnNumber = this.columnInTable - 1, Format = amountOptions, FormatColumnType = ExcellGenerator.FormatColumnType.Decimal2Presicion, Amount = ammount };
            return BudgetEdittedRow;
        }

        /// <summary>
        /// Two header rows: the column names, then the column numbers 1 to columnInTable written as
        /// decimal amounts. The ReportTable only collects the two rows.
        /// </summary>
        private List<ExcelRowModel> CreateTableWithHeader()
        {
            ReportTable table = new ReportTable();

            ExcelRowModel tableheađerName = new ExcelRowModel();
            string[] columns = this.GetColumnsNamesForTableHeader();

            for (int i = 0; i < columns.Length; i++)
            {
                var headCell = new ExcelCellModel(tableheađerName, i) { Text = columns[i] };
                headCell.Format = TableColumnFormatOptions.GetColumnCenterBold(true);
            }

            ExcelRowModel tableheađerIndexes = new ExcelRowModel();

            for (int i = 0; i < this.columnInTable; i++)
            {
                int x = i + 1;
                ExcelCellModel indexCell = new ExcelCellModel(tableheađerIndexes, i);
                indexCell.Amount = x;
                indexCell.FormatColumnType = ExcellGenerator.FormatColumnType.Decimal;
                indexCell.Format = TableColumnFormatOptions.GetColumnCenter(true);
            }

            table.TableRows.Add(tableheađerName);
            table.TableRows.Add(tableheađerIndexes);

            return table.TableRows;
        }

        /// <summary>
        /// Drops Rozdział when the table has 4 columns, so the names line up with the chapter-less
        /// layout.
        /// </summary>
        private string[] GetColumnsNamesForTableHeader()
        {
            const int ColumnCount = 4;

            string[] headerTableNames = new[] { "Dział", "Rozdział", "§", "Nazwa", "Plan ogółem" };
            if (this.columnInTable == ColumnCount)
                headerTableNames = new[] { "Dział", "§", "Nazwa", "Plan ogółem" };

            return headerTableNames;
        }

    }
}
