/*
 * Builds an Excel workbook with Aspose.Cells that lays out a table of budget expense changes,
 * saves it as an xlsx file in the temp folder and returns its path. BuildReport first stores the
 * data, metric and options in fields. It then writes the title row, a five-row header and, for
 * each task-kind part, its sections, chapters and positions. The row helpers read those fields and
 * the shared worksheet, so BuildReport must set them before any helper runs. Every data entry
 * takes four rows (before, decrease, increase, after), and each row helper returns the next free
 * row index.
 */
using Aspose.Cells;
using Aspose.Cells.Charts;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.Service;
using System.IO;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices
{
    public class ExpensesExcelReportService : IExpensesExcelReportService
    {
        /// <summary>
        /// Set by CreateTitle during BuildReport, so it holds the heading of the last report built
        /// and is null before the first one.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// State shared by BuildReport and the private helpers for a single report; each
        /// BuildReport call overwrites it.
        /// </summary>
        private MetricCreatorFormResponse Metric;
        private Worksheet worksheet;
        private ExpensesTable expensesTable;
        private IGenerateReportFormOptionsExpense Options;
        /// <summary>
        /// Returns the full path of the saved workbook, which is the attachment file name placed
        /// under a Legislator folder in the user's temp directory.
        /// </summary>
        public string BuildReport(ExpensesTable data, MetricCreatorFormResponse metric, int attachmentNumber, string attachmentFileName, IGenerateReportFormOptionsExpense options)
        {
            Options = options;
            Metric = metric;
            
            expensesTable = data;

            // COLUMNS_COUNT must change before CreateTitle and CreateHeader run, because the width
            // of the title merge depends on it; years after 2018 get an extra column 19 in the
            // header.
            if (expensesTable.BudgetYear > 2018)
            {
                COLUMNS_COUNT = 20;
            }

            Workbook wb = new Workbook();
            worksheet = wb.Worksheets[0];
            worksheet.Name = "Wydatki";
            worksheet.PageSetup.PaperSize = PaperSizeType.PaperA4;
            worksheet.PageSetup.Orientation = PageOrientationType.Landscape;


            CreateTitle();
            CreateHeader();

            // Row 0 holds the title, rows 1 to 4 the column titles and row 5 the column numbers,
            // so data begins at row 6.
            int currentRow = 6;
            foreach (ExpensesTableTaskKindPart expensesTableTaskKindPart in data)
            {
                // Parts of kind Brak get no heading row; every other kind gets a one-row, bold,
                // left-aligned, bordered heading merged across all columns.
                if (expensesTableTaskKindPart.Kind != Enums.TaskKind.Brak)
                {
                    CreateTitle(currentRow, expensesTableTaskKindPart.Kind.GetDescription(), true, true, true, TextAlignmentType.Left);
                    currentRow++;
                }

                foreach (ExpensesSection section in expensesTableTaskKindPart.Items)
                {
                    // Each CreateRow call fills four rows and returns currentRow + 4; for example,
                    // a section at row 6 uses rows 6 to 9 and its first chapter starts at row 10.
                    currentRow = CreateRow(
                        section.Number,
                        string.Empty,
                        string.Empty,
                        section.Description,
                        section,
                        currentRow);

                    foreach (var chapter in section.Items)
                    {
                        currentRow = CreateRow(
                            string.Empty,
                            chapter.Number,
                            string.Empty,
                            chapter.Description,
                            chapter,
                            currentRow);

                        foreach (var expensesPosition in chapter.Items)
                        {
                            // When the option is set, positions whose Column5 after-change value
                            // is zero are skipped, but their section and chapter rows are still
                            // written.
                            if (options.NotShowGroupsWithValueZero == true && expensesPosition.Column5.AfterValue == 0)
                            { continue; }
                            

                                // Positions are written only when the paragraph column is shown;
                                // otherwise the table stops at chapter level.
                                if (options.ShowParagraphColumn == true)
                            {
                                currentRow = CreateRow(
                                    string.Empty,
                                    string.Empty,
                                    expensesPosition.Number,
                                    expensesPosition.Description,
                                    expensesPosition,
                                    currentRow
                                );
                            }

                        }
                    }
                }
                // The total is labelled with the kind description plus " razem:", or with the
                // general label for Brak, and it also takes four rows.
                if (expensesTableTaskKindPart.SummaryRow.IsNotNull())
                {
                    string label = "Wydatki razem:";
                    if (expensesTableTaskKindPart.Kind != Enums.TaskKind.Brak)
                    {
                        label = expensesTableTaskKindPart.Kind.GetDescription() + " razem:";
                    }
                    currentRow = CreateSummaryRow(label, expensesTableTaskKindPart.SummaryRow, currentRow);

                }

            }

          
            // Fits column widths to the content from row 8 and column 5 down to the last written
            // row and across to COLUMNS_COUNT.
            worksheet.AutoFitColumns(8, 5, currentRow, COLUMNS_COUNT);

            // Columns from index 3 up to the last one get a width of at least 12, and wider ones
            // get one extra unit: a fitted width of 8.5 becomes 12, and a width of 15 becomes 16.
            for(int i=3; i < COLUMNS_COUNT; i ++)
            {
                double wieght = worksheet.Cells.GetColumnWidth(i);
                if (wieght < 12)
                {
                    worksheet.Cells.SetColumnWidth(i, 12);
                }
                else
                {
                    worksheet.Cells.SetColumnWidth(i, (wieght+1));
                }

            }

            // Rows are auto-fitted first and the title row height is set afterwards, because
            // auto-fitting would otherwise replace the fixed height of 50.
            worksheet.AutoFitRows();

            worksheet.Cells.SetRowHeight(0, 50.0);
            // Freezes panes so the header rows and the left label columns stay in view while
            // scrolling.
            worksheet.FreezePanes(6, 5, 5, 5);

            // Save writes the xlsx file to this combined path, and the same path is returned to
            // the caller.
            string path = Path.Combine(Path.GetTempPath(),
                @"Legislator\" + attachmentFileName);

            wb.Save(path, SaveFormat.Xlsx);

            return path;
        }

        /// <summary>
        /// Writes a total block: the label is merged over four rows and columns 0 to 3, followed by
        /// the four value lines from column 4 on. Returns the row after the block.
        /// </summary>
        private int CreateSummaryRow(string description, ExpensesPositionBase value, int currentRow)
        {
          

            CreateCell(worksheet.Cells[currentRow, 0], description, totalRows: 4, totalCols: 4);
            CreateCellValues(value, currentRow);
            return currentRow + 4;


        }


        /// <summary>
        /// Writes one section, chapter or position as a four-row block; the code in each of the
        /// first columns is merged down the four rows.
        /// </summary>
        private int CreateRow(
            string section,
            string chapter,
            string paragraph,
            string description,
            ExpensesPositionBase value,
            int currentRow)
        {

            CreateCell(worksheet.Cells[currentRow, 0], section, totalRows: 4);
            CreateCell(worksheet.Cells[currentRow, 1], chapter, totalRows: 4);
            // With a paragraph, column 2 holds its number and column 3 the description; without
            // one, the description is merged across columns 2 and 3, so both shapes fill columns 0
            // to 3.
            if (paragraph.IsNotNullOrEmpty())
            {
                CreateCell(worksheet.Cells[currentRow, 2], paragraph, totalRows: 4);
                CreateCell(worksheet.Cells[currentRow, 3], description, totalRows: 4);
            }
            else
            {
                CreateCell(worksheet.Cells[currentRow, 2], description, totalRows: 4, totalCols: 2);
            }
          
            CreateCellValues(value, currentRow);
            return currentRow + 4;
        }

        /// <summary>
        /// Column 4 labels the four lines. Each PositionValues returned for the budget year fills
        /// one column, starting at 5, with its before, decrease, increase and after values. The
        /// number of value columns therefore comes from Columns, not from COLUMNS_COUNT.
        /// </summary>
        private void CreateCellValues(ExpensesPositionBase value, int currentRow)
        {
            CreateCell(worksheet.Cells[currentRow, 4], "przed zmianą");
            CreateCell(worksheet.Cells[currentRow + 1, 4], "zmniejszenie");
            CreateCell(worksheet.Cells[currentRow + 2, 4], "zwiększenie");
            CreateCell(worksheet.Cells[currentRow + 3, 4], "po zmianach");
            int col = 5;
            foreach (PositionValues columnData in value.Columns(expensesTable.BudgetYear))
            {
                CreateCell(worksheet.Cells[currentRow, col], columnData.BeforeValue);
                CreateCell(worksheet.Cells[currentRow + 1, col], columnData.MinusValue);
                CreateCell(worksheet.Cells[currentRow + 2, col], columnData.PlusValue);
                CreateCell(worksheet.Cells[currentRow + 3, col], columnData.AfterValue);
                col++;
            }
        }

        /// <summary>
        /// Writes text at column 0 of the row and can merge it across all COLUMNS_COUNT columns.
        /// The text is wrapped and vertically centred, and the borders are either thin or removed
        /// depending on addBorders.
        /// </summary>
        private Aspose.Cells.Cell CreateTitle(int rowIndex, string value, bool addBorders, bool isBold, bool merge = true, TextAlignmentType align = TextAlignmentType.Center)
        {
            if (merge == true)
            {
                MergeCells(rowIndex, 0, 1, COLUMNS_COUNT, addBorders);
            }
            Cell cell = worksheet.Cells[rowIndex, 0];
            cell.Value = value;
            Style style = cell.GetStyle();

            if (addBorders)
            {
                style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            }
            else
            {
                style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
            }

            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = align;
            style.Font.IsBold = isBold;
            style.IsTextWrapped = true;
           
            cell.SetStyle(style);
            return cell;
        }

        /// <summary>
        /// The year in the title comes from the legal act date in the metric, not from the budget
        /// year of the data; the title is stored in Title and written without borders in row 0.
        /// </summary>
        private void CreateTitle()
        {
            Title = "Zmiana planu wydatków budżetu na " + Metric.LegalActMetric.LegalActDate.Year.ToString() + " rok";
            CreateTitle(0, Title, false, true);
        }

        /// <summary>
        /// Column titles fill rows 1 to 4 and column numbers fill row 5. The "Z tego:" cell in row
        /// 1 spans columns 6 to 18, or 6 to 19 after 2018. Current expenses sit in column 6 with
        /// their breakdown in columns 7 to 14; capital expenses sit in column 15 with theirs in 16
        /// to 18, or 16 to 19.
        /// </summary>
        private void CreateHeader()
        {
           
            CreateCell(worksheet.Cells[1, 0], "Dział", totalRows: 4);
            CreateCell(worksheet.Cells[1, 1], "Rozdział", totalRows: 4);
            CreateCell(worksheet.Cells[1, 2], "Nazwa", totalRows: 4, totalCols: 3);
            CreateCell(worksheet.Cells[1, 5], "Plan", totalRows: 4);
            CreateCell(worksheet.Cells[1, 6], "Z tego:", totalCols: (expensesTable.BudgetYear > 2018 ?  14   : 13) );
            CreateCell(worksheet.Cells[2, 6], "Wydatki bieżące", totalRows: 3);
            CreateCell(worksheet.Cells[2, 7], "Z tego:", totalCols: 8);
            CreateCell(worksheet.Cells[2, 15], "Wydatki majątkowe", totalRows: 3);
            CreateCell(worksheet.Cells[2, 16], "Z tego:", totalCols: (expensesTable.BudgetYear > 2018 ?  4  : 3) );

            CreateCell(worksheet.Cells[3, 7], "wydatki jednostek budżetowych", totalRows: 2);
            CreateCell(worksheet.Cells[3, 8], "Z tego:", totalCols: 2);
            CreateCell(worksheet.Cells[3, 10], "Dotacje na zadania bieżące", totalRows: 2);
            CreateCell(worksheet.Cells[3, 11], "Świadczenia na rzeczy osób fizycznych", totalRows: 2);
            CreateCell(worksheet.Cells[3, 12], "wydatki na programy finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3", totalRows: 2);
            CreateCell(worksheet.Cells[3, 13], "opłaty z tytułu poręczeń i gwarancji", totalRows: 2);
            CreateCell(worksheet.Cells[3, 14], "obsługa długu", totalRows: 2);
            CreateCell(worksheet.Cells[3, 16], "inwestycje i zakupy inwestycyjne", totalRows: 2);
            CreateCell(worksheet.Cells[3, 17], "w tym:", totalCols: 1);

            // After 2018, share purchases and contributions to commercial companies take separate
            // columns 18 and 19; before that they share column 18.
            if (expensesTable.BudgetYear > 2018)
            {
                CreateCell(worksheet.Cells[3, 18], "zakup i objęcie akcji i udziałów", totalRows: 2);
                CreateCell(worksheet.Cells[3, 19], "wniesienie wkładów do spółek prawa handlowego", totalRows: 2);
            }
            else
            {
                CreateCell(worksheet.Cells[3, 18], "zakup i objęcie akcji i udziałów oraz wniesienie wkładów do spółek prawa handlowego", totalRows: 2);
            }
            CreateCell(worksheet.Cells[4, 8], "wynagrodzenia i składki od nich naliczane");
            CreateCell(worksheet.Cells[4, 9], "wydatki związane z realizacją ich statusowych zadań");
            CreateCell(worksheet.Cells[4, 17], "na programy finansowane z udziałem środków,o których mowa w art. 5 ust. 1 pkt 2 i 3");

            CreateCell(worksheet.Cells[5, 0], "1");
            CreateCell(worksheet.Cells[5, 1], "2");
            CreateCell(worksheet.Cells[5, 2], "4", totalCols: 3);
            CreateCell(worksheet.Cells[5, 5], "5");
            CreateCell(worksheet.Cells[5, 6], "6");
            CreateCell(worksheet.Cells[5, 7], "7");
            CreateCell(worksheet.Cells[5, 8], "8");
            CreateCell(worksheet.Cells[5, 9], "9"); 
            CreateCell(worksheet.Cells[5, 10], "10");
            CreateCell(worksheet.Cells[5, 11], "11");
            CreateCell(worksheet.Cells[5, 12], "12");
            CreateCell(worksheet.Cells[5, 13], "13");
            CreateCell(worksheet.Cells[5, 14], "14");
            CreateCell(worksheet.Cells[5, 15], "15");
            CreateCell(worksheet.Cells[5, 16], "16");
            CreateCell(worksheet.Cells[5, 17], "17");
            CreateCell(worksheet.Cells[5, 18], "18");
            if (expensesTable.BudgetYear > 2018)
            {
                CreateCell(worksheet.Cells[5, 19], "19");
            }
        }

        /// <summary>
        /// Styles every cell in the block before merging, so each edge of the merged area gets or
        /// loses a thin border, then merges totalRows by totalColumns cells starting at row and
        /// col.
        /// </summary>
        void MergeCells(int row, int col, int totalRows, int totalColumns, bool addBorders = true)
        {
            for (int icol = col; icol < col + totalColumns; icol++)
            {
                for (int irow = row; irow < row + totalRows; irow++)
                {
                    Cell cell = worksheet.Cells[irow, icol];
                    Style style = cell.GetStyle();
                    if (addBorders)
                    {
                        style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                        style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                        style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                        style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                    }
                    else
                    {
                        style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                        style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                        style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                        style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                    }

                    cell.SetStyle(style);
                }
            }

            worksheet.Cells.Merge(row, col, totalRows, totalColumns);


            
        }

        /// <summary>
        /// Writes a value with thin borders and centred, wrapped text, and merges the range when a
        /// span is larger than one cell. fontSmaller lowers the font size by one.
        /// </summary>
        private void CreateCell(Cell cell, object value, TextAlignmentType align=TextAlignmentType.Center, bool fontSmaller = false, int totalRows = 1, int totalCols = 1)
        {
            
            cell.Value = value;
            Style style = cell.GetStyle();


            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = align;
            style.IsTextWrapped = true;


            if(fontSmaller == true)
            {
                style.Font.Size = style.Font.Size -1;
            }

            // Decimal values get a space-grouped format with two decimal places and right
            // alignment, which overrides the align argument.
            if (value is decimal)
            {
                style.SetCustom("### ### ### ##0.00", true);
                style.HorizontalAlignment = TextAlignmentType.Right;
            }


            cell.SetStyle(style);

            if (totalRows > 1 || totalCols > 1)
            {
                MergeCells(cell.Row, cell.Column, totalRows, totalCols, true);
                
            }
        }

        /// <summary>
        /// Defaults to 19 columns, indexes 0 to 18; BuildReport raises it to 20 for budget years
        /// after 2018.
        /// </summary>
        private int COLUMNS_COUNT = 19;

    }
}
