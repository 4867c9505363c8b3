/*
 * Builds a one-sheet Aspose.Cells workbook that lists changes to an income plan, saves it as an
 * .xlsx file under a "Legislator" folder in the temp directory, and returns that file's path.
 * BuildReport keeps the metric and options in fields, writes the title in row 0 and the header in
 * rows 1–2, then walks the GainingsTable from row 3: task kinds, then group parts, then sections,
 * chapters and positions. Each row writer takes the current row and returns the next free one, so
 * the sheet's layout follows the order of the calls. Options and Metric are read by the helpers,
 * so BuildReport must assign them before it writes any row.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Aspose.Cells;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.Service;


namespace GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices
{
    /// <summary>
    /// Keeps one workbook and one options set per BuildReport call, so an instance builds one
    /// report at a time.
    /// </summary>
    public class GainingsExcelReportService : IGainingsExcelReportService, IDisposable
    {
        /// <summary>
        /// Set by BuildReport and read by the one-argument CreateTitle for the year in the sheet
        /// title.
        /// </summary>
        private MetricCreatorFormResponse Metric;
        /// <summary>
        /// Set by BuildReport and read by AddTableGroupPart to decide whether chapter rows and
        /// their "w tym" rows appear.
        /// </summary>
        private IGenerateRaportFormOptonsIncome Options;
        /// <summary>
        /// Replaced by a new workbook on each BuildReport call.
        /// </summary>
        private Workbook workbook;

        /// <summary>
        /// Filled during BuildReport from the legal act date's year, so it stays null until a
        /// report has been built.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Writes every row in one pass, sizes the columns and rows, saves the workbook and returns
        /// the full path of the saved .xlsx file.
        /// </summary>
        public string BuildReport(GainingsTable data, MetricCreatorFormResponse metric, int attachmentNumber, string attachmentFileName, IGenerateRaportFormOptonsIncome options)
        {
            Options = options;
            Metric = metric;

            this.workbook = new Workbook();
            var worksheet = this.workbook.Worksheets[0];
            worksheet.Name = "Dochody";
            worksheet.PageSetup.PaperSize = PaperSizeType.PaperA4;
            worksheet.PageSetup.Orientation = PageOrientationType.Portrait;

            CreateTitle(worksheet);
            CreateHeader(worksheet);

            // Rows 0 to 2 hold the title and the two header rows, so data starts at row 3.
            var currentRow = 3;
            foreach (var taskKindPart in data)
            {
                // The Brak kind (the whole table) gets neither a heading row nor its own "Ogółem" summary.
                // Only its group parts and the blank spacer row are written.
                if(taskKindPart.Kind != TaskKind.Brak)
                {
                    CreateTitle(worksheet, currentRow, taskKindPart.Kind.GetDescription(), true, true, true, TextAlignmentType.Left);
                    currentRow++;
                }

                foreach (var tableGroupPart in taskKindPart.Items)
                {
                    var title = string.Empty;
                    var summaryTitle = string.Empty;
                    // A group type other than these two leaves both strings empty, so its heading
                    // row and its summary label are written blank.
                    if (tableGroupPart.GroupType == ParagraphGroupType.Biezace)
                    {
                        title = "bieżące";
                        summaryTitle = "bieżące razem:";
                    }
                    else if (tableGroupPart.GroupType == ParagraphGroupType.Majatkowe)
                    {
                        title = "majątkowe";
                        summaryTitle = "majątkowe razem:";
                    }

                    currentRow = AddTableGroupPart(tableGroupPart, worksheet, currentRow, title, summaryTitle);
                }

                if (taskKindPart.Kind != TaskKind.Brak)
                    currentRow = AddSummary(taskKindPart.Summary, taskKindPart.SummaryInGroup, worksheet, currentRow, "Ogółem:", TextAlignmentType.Right);

                // A borderless merged row holding a single space separates each task kind from the
                // next, and it is written for Brak too.
                CreateTitle(worksheet, currentRow, " ", false, false, true, TextAlignmentType.Center);
                currentRow++;
            }

            // The separate current and estate totals appear only when the table has more than one
            // task kind part. With one part, only the overall total below follows it.
            if(data.Count > 1)
            {
                currentRow = AddSummary(data.CurrentSummary, data.CurrentSummaryInGroup, worksheet, currentRow, "Plan dochodów bieżących ogółem", TextAlignmentType.Left);
                currentRow = AddSummary(data.EstateSummary, data.EstateSummaryInGroup, worksheet, currentRow, "Plan dochodów majątkowych ogółem", TextAlignmentType.Left);
            }

            currentRow = AddSummary(data.Summary, data.SummaryInGroup, worksheet, currentRow, "Plan dochodów ogółem", TextAlignmentType.Left);

            // Columns are fitted to their content first, and then columns 3 (names) and 7 are
            // given fixed widths. AutoFitRows runs after that, so wrapped text gets row heights
            // that match the final widths.
            worksheet.AutoFitColumns();
            worksheet.Cells.SetColumnWidth(3, 100);
            worksheet.Cells.SetColumnWidth(7, 15);
            worksheet.AutoFitRows();
            // This runs after AutoFitRows so the fit does not overwrite the title row's height.
            worksheet.Cells.SetRowHeight(0, 50);
            // Freezes the first three rows (title and header) and the first three columns (the
            // classification numbers) so they stay visible while scrolling.
            worksheet.FreezePanes(4, 3, 3, 3);

            var excelFile = Path.Combine(Path.GetTempPath(), "Legislator\\" + attachmentFileName);
            workbook.Save(excelFile, SaveFormat.Xlsx);

            return excelFile;
        }



        /// <summary>
        /// Writes two rows and returns the row after them. For example, currentRow 10 fills rows 10
        /// and 11 and returns 12. The first row has the title merged over columns 0–3 and bold
        /// totals in 4–7. The second row merges only columns 0–2 so that column 3 can hold the "w
        /// tym" text beside non-bold SummaryInGroup values.
        /// </summary>
        private int AddSummary(PositionValues summary, PositionValues summaryInGroup, Worksheet worksheet, int currentRow, string title, TextAlignmentType titleAlign = TextAlignmentType.Right)
        {
            MergeCells(worksheet, currentRow, 0, 1, 4);
            CreateTitle(worksheet, currentRow, title, true, true, false, titleAlign);
            CreateCurrencyCell(worksheet.Cells[currentRow, 4], summary.BeforeValue, true);
            CreateCurrencyCell(worksheet.Cells[currentRow, 5], summary.MinusValue, true);
            CreateCurrencyCell(worksheet.Cells[currentRow, 6], summary.PlusValue, true);
            CreateCurrencyCell(worksheet.Cells[currentRow, 7], summary.AfterValue, true);
            currentRow++;

            MergeCells(worksheet, currentRow, 0, 1, 3);
            CreateTitle(worksheet, currentRow, " ", true, true, false, titleAlign);
            CreateHeaderColumn(worksheet.Cells[currentRow, 3], "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3", TextAlignmentType.Justify, true);
            CreateCurrencyCell(worksheet.Cells[currentRow, 4], summaryInGroup.BeforeValue);
            CreateCurrencyCell(worksheet.Cells[currentRow, 5], summaryInGroup.MinusValue);
            CreateCurrencyCell(worksheet.Cells[currentRow, 6], summaryInGroup.PlusValue);
            CreateCurrencyCell(worksheet.Cells[currentRow, 7], summaryInGroup.AfterValue);
            currentRow++;

            return currentRow;
        }

        /// <summary>
        /// A non-empty part gets a centred heading row, its sections, chapters and positions, and
        /// then its summary rows. An empty part is shown only through its heading and summary, and
        /// only when its after-value is positive. Otherwise nothing is written and currentRow comes
        /// back unchanged.
        /// </summary>
        private int AddTableGroupPart(GainingsTableGroupPart groupPart, Worksheet worksheet, int currentRow, string title, string summaryTitle)
        {
            if (groupPart.Count > 0)
            {
                CreateTitle(worksheet, currentRow, title, true, true, true, TextAlignmentType.Center);
                currentRow++;
                // Number is a string, so the order is by text, not by numeric value. For example,
                // "100" sorts before "20".
                foreach (var section in groupPart.OrderBy(x => x.Number))
                {
                    CreateHeaderColumn(worksheet.Cells[currentRow, 0], section.Number, TextAlignmentType.Center);
                    CreateHeaderColumn(worksheet.Cells[currentRow, 1], string.Empty, TextAlignmentType.Center);
                    CreateHeaderColumn(worksheet.Cells[currentRow, 2], string.Empty, TextAlignmentType.Center);
                    CreateHeaderColumn(worksheet.Cells[currentRow, 3], section.Description, TextAlignmentType.Justify);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 4], section.Summary.BeforeValue);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 5], section.Summary.MinusValue);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 6], section.Summary.PlusValue);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 7], section.Summary.AfterValue);
                    currentRow++;

                    // Each section is followed by a "w tym" row with its SummaryInGroup values.
                    // The first three columns get empty bordered cells so the grid stays
                    // continuous.
                    CreateHeaderColumn(worksheet.Cells[currentRow, 0], string.Empty, TextAlignmentType.Center);
                    CreateHeaderColumn(worksheet.Cells[currentRow, 1], string.Empty, TextAlignmentType.Center);
                    CreateHeaderColumn(worksheet.Cells[currentRow, 2], string.Empty, TextAlignmentType.Center);
                    CreateHeaderColumn(worksheet.Cells[currentRow, 3], "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3", TextAlignmentType.Justify, true);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 4], section.SummaryInGroup.BeforeValue);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 5], section.SummaryInGroup.MinusValue);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 6], section.SummaryInGroup.PlusValue);
                    CreateCurrencyCell(worksheet.Cells[currentRow, 7], section.SummaryInGroup.AfterValue);
                    currentRow++;

                    foreach (var chapter in section.OrderBy(x => x.Number))
                    {
                        // When ShowChapterColumn is false, the chapter row and its "w tym" row are
                        // both skipped. The positions are still written directly under the
                        // section.
                        if (Options.ShowChapterColumn)
                        {
                            CreateHeaderColumn(worksheet.Cells[currentRow, 0], string.Empty, TextAlignmentType.Center);
                            CreateHeaderColumn(worksheet.Cells[currentRow, 1], chapter.Number, TextAlignmentType.Center);
                            CreateHeaderColumn(worksheet.Cells[currentRow, 2], string.Empty, TextAlignmentType.Center);
                            CreateHeaderColumn(worksheet.Cells[currentRow, 3], chapter.Description, TextAlignmentType.Justify);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 4], chapter.Summary.BeforeValue);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 5], chapter.Summary.MinusValue);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 6], chapter.Summary.PlusValue);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 7], chapter.Summary.AfterValue);
                            currentRow++;

                            // The "w tym" row is hidden only when the option is on and the
                            // after-value is exactly 0. For example, before 500 and after 0 is
                            // hidden with the option on, but the row is still written when the
                            // option is off.
                            if (!(Options.NotShowChapterSummaryForValueZero && chapter.SummaryInGroup.AfterValue == 0))
                            {
                                CreateHeaderColumn(worksheet.Cells[currentRow, 0], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 1], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 2], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 3], "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3", TextAlignmentType.Justify, true);
                                CreateCurrencyCell(worksheet.Cells[currentRow, 4], chapter.SummaryInGroup.BeforeValue);
                                CreateCurrencyCell(worksheet.Cells[currentRow, 5], chapter.SummaryInGroup.MinusValue);
                                CreateCurrencyCell(worksheet.Cells[currentRow, 6], chapter.SummaryInGroup.PlusValue);
                                CreateCurrencyCell(worksheet.Cells[currentRow, 7], chapter.SummaryInGroup.AfterValue);
                                currentRow++;
                            }

                        }
                        // Positions carry their number in column 2, which puts them one level
                        // deeper than chapters (column 1) and sections (column 0).
                        foreach (var position in chapter.OrderBy(x => x.Number))
                        {
                            CreateHeaderColumn(worksheet.Cells[currentRow, 0], string.Empty, TextAlignmentType.Center);
                            CreateHeaderColumn(worksheet.Cells[currentRow, 1], string.Empty, TextAlignmentType.Center);
                            CreateHeaderColumn(worksheet.Cells[currentRow, 2], position.Number, TextAlignmentType.Center);
                            CreateHeaderColumn(worksheet.Cells[currentRow, 3], position.Description, TextAlignmentType.Justify);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 4], position.Summary.BeforeValue);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 5], position.Summary.MinusValue);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 6], position.Summary.PlusValue);
                            CreateCurrencyCell(worksheet.Cells[currentRow, 7], position.Summary.AfterValue);
                            currentRow++;

                            // A task name adds one more row with the name in column 3 and empty
                            // bordered cells in columns 4–7, so the borders continue through the
                            // value columns.
                            if (position.TaskName.IsNotNullOrEmpty())
                            {
                                CreateHeaderColumn(worksheet.Cells[currentRow, 0], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 1], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 2], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 3], position.TaskName, TextAlignmentType.Justify);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 4], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 5], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 6], string.Empty, TextAlignmentType.Center);
                                CreateHeaderColumn(worksheet.Cells[currentRow, 7], string.Empty, TextAlignmentType.Center);
                                currentRow++;
                            }

                        }

                    }


                }
                currentRow = AddSummary(groupPart.Summary, groupPart.SummaryInGroup, worksheet, currentRow, summaryTitle, TextAlignmentType.Right);
            }
            else if (groupPart.Summary.AfterValue > 0)
            {
                // This branch runs only for an empty part. A zero or negative after-value leaves
                // the part out completely, with no heading and no summary.
                CreateTitle(worksheet, currentRow, title, true, true, true, TextAlignmentType.Center);
                currentRow++;
                currentRow = AddSummary(groupPart.Summary, groupPart.SummaryInGroup, worksheet, currentRow, summaryTitle, TextAlignmentType.Right);
            }


            return currentRow;

        }

        /// <summary>
        /// Every cell in the range gets its borders set or cleared before the merge, so the merged
        /// area's outline is drawn on every edge. Setting borders only on the top-left cell would
        /// not do this.
        /// </summary>
        private void MergeCells(Worksheet worksheet, int row, int col, int totalRows, int totalColumns, bool addBorders = true)
        {
            for (int column = col; column < col + totalColumns; column++)
                for (int singleRow = row; singleRow < row + totalRows; singleRow++)
                {
                    var cell = worksheet.Cells[singleRow, column];
                    var style = cell.GetStyle();
                    if (addBorders)
                    {
                        style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                        style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                        style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                        style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                    }
                    else
                    {
                        style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                        style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                        style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                        style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                    }
                    cell.SetStyle(style);
                }
            worksheet.Cells.Merge(row, col, totalRows, totalColumns);
        }

        /// <summary>
        /// Always writes to column 0 of the row. With merge, the value spans columns 0–7. The
        /// returned cell is not used by any caller in this class.
        /// </summary>
        private Cell CreateTitle(Worksheet worksheet, int rowIndex, string value, bool addBorders, bool isBold, bool merge = true, TextAlignmentType align = TextAlignmentType.Center)
        {
            if (merge)
                MergeCells(worksheet, rowIndex, 0, 1, 8, addBorders);

            var cell = worksheet.Cells[rowIndex, 0];
            cell.Value = value;
            var style = cell.GetStyle();
            // Borders are set again on column 0 because the style read back here is that cell's
            // own style, and the alignment and font changes below replace it.
            if (addBorders)
            {
                style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            }
            else
            {
                style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
            }
            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = align;
            style.Font.IsBold = isBold;
            style.IsTextWrapped = true;
            cell.SetStyle(style);

            return cell;
        }

        /// <summary>
        /// The year comes from Metric.LegalActMetric.LegalActDate, so Metric must already be
        /// assigned. BuildReport assigns it before calling this method.
        /// </summary>
        private void CreateTitle(Worksheet worksheet)
        {
            Title = $"Zmiana planu dochodów budżetu na {Metric.LegalActMetric.LegalActDate.Year.ToString()} rok";
            CreateTitle(worksheet, 0, Title, false, true, true, TextAlignmentType.Center);
        }

        /// <summary>
        /// Row 1 holds the column names and row 2 holds the column numbers 1 to 8 in the same eight
        /// columns that every data row uses.
        /// </summary>
        private void CreateHeader(Worksheet worksheet)
        {
            CreateHeaderColumn(worksheet.Cells[1, 0], "Dział");
            CreateHeaderColumn(worksheet.Cells[1, 1], "Rozdział");
            CreateHeaderColumn(worksheet.Cells[1, 2], "§");
            CreateHeaderColumn(worksheet.Cells[1, 3], "Nazwa");
            CreateHeaderColumn(worksheet.Cells[1, 4], "Plan przed zmianą");
            CreateHeaderColumn(worksheet.Cells[1, 5], "Zmniejszenie");
            CreateHeaderColumn(worksheet.Cells[1, 6], "Zwiększenie");
            CreateHeaderColumn(worksheet.Cells[1, 7], "Plan po zmianach (5 + 6 + 7)");

            CreateHeaderColumn(worksheet.Cells[2, 0], "1");
            CreateHeaderColumn(worksheet.Cells[2, 1], "2");
            CreateHeaderColumn(worksheet.Cells[2, 2], "3");
            CreateHeaderColumn(worksheet.Cells[2, 3], "4");
            CreateHeaderColumn(worksheet.Cells[2, 4], "5");
            CreateHeaderColumn(worksheet.Cells[2, 5], "6");
            CreateHeaderColumn(worksheet.Cells[2, 6], "7");
            CreateHeaderColumn(worksheet.Cells[2, 7], "8");


        }

        /// <summary>
        /// Used for both header cells and text cells in data rows. fontSmaller lowers the size by
        /// one point from the cell's current style, so calling it twice on the same cell with that
        /// flag shrinks the text twice.
        /// </summary>
        private void CreateHeaderColumn(Cell cell, string value, TextAlignmentType align = TextAlignmentType.Center, bool fontSmaller = false)
        {
            cell.Value = value;
            var style = cell.GetStyle();
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = align;
            style.IsTextWrapped = true;
            if (fontSmaller)
                style.Font.Size = style.Font.Size - 1;

            cell.SetStyle(style);
        }

        private void CreateNameCell(Cell cell, string value)
        {
            cell.Value = value;
            var style = cell.GetStyle();
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = TextAlignmentType.Justify;
            style.IsTextWrapped = true;
            cell.SetStyle(style);
        }

        /// <summary>
        /// Stores the decimal as a number, not text, so the values stay numeric in the sheet.
        /// </summary>
        private void CreateCurrencyCell(Cell cell, decimal value, bool isBold = false)
        {
            cell.Value = value;
            var style = cell.GetStyle();
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = TextAlignmentType.Right;
            style.IsTextWrapped = true;
            // Bold is set in both directions. Non-summary cells are therefore explicitly not bold.
            style.Font.IsBold = isBold;
            // The custom format groups digits in threes with literal spaces and shows two
            // decimals. For example, 1234567.5 displays as 1 234 567 followed by two decimal
            // places.
            style.SetCustom("### ### ### ##0.00", true);
            cell.SetStyle(style);
        }
        #region IDisposable Support
        public void Dispose()
        {

        }

        #endregion

    }
}
