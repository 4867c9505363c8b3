/*
 * Builds the alcohol-program budget table from a fixed list of budget positions, as HTML or XML
 * depending on which generator helper is plugged in. Each public entry point first stores the
 * options in reportConfig and creates htmlService, and only then calls GetReportTable, because the
 * row builders read both fields. GetReportTable writes the header and a totals row from income and
 * expense positions. Then, for each expense division, it writes a division row and, inside it, one
 * row per chapter followed by that chapter's expense group rows. Some group rows are followed by
 * rows for the single paragraph positions inside the group.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport.XmlGenerator;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport
{
    public class ReportServiceAlcohol : IWizardReportServiceGenerator
    {
        private IAlcoholHtmlGenerator htmlService;
        /// <summary>
        /// Source data for every report; income positions feed only the first row, expense
        /// positions feed all the rest.
        /// </summary>
        private List<BudgedPosition> positions;
        /// <summary>
        /// Never assigned, so it keeps decimal's default of 0; every income cell after the first
        /// row is written from it.
        /// </summary>
        private decimal zero;
        /// <summary>
        /// Read by ShowZeroValueGroup; it stays null until an entry point sets it, so
        /// GetReportTable must not run before that.
        /// </summary>
        private IGenerateReportFormOptionsExpense reportConfig;
        /// <summary>
        /// Supplies group membership, group formatting and the rule for which groups list their
        /// paragraph positions under the group row.
        /// </summary>
        private ExpenseVerticalReportCommon commonGrouping = new ExpenseVerticalReportCommon();

        public ReportServiceAlcohol(List<BudgedPosition> positions)
        {
            this.positions = positions;
        }

        /// <summary>
        /// Uses the HTML helper for cell markup; GetReportEAPXML and GetWizardVELVENEXReport run
        /// the same table logic with the XML helper.
        /// </summary>
        public XElement GetReportHTML(IGenerateReportFormOptionsExpense alcoholConfigurationOptions)
        {
            htmlService = new AlcoholBaseHtmlXMLGenerator(new HtmlGeneratorCommonHelper());
            reportConfig = alcoholConfigurationOptions;
            var htmlHelper = new HtmlHelperBase();
            return GetReportTable(alcoholConfigurationOptions);
        }
        /// <summary>
        /// Wraps the HTML table in a container titled with the description of the alcohol program
        /// report mode.
        /// </summary>
        public XElement GetReportHTMLWitTitle(IGenerateReportFormOptionsExpense alcoholConfigurationOptions)
        {
            return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(
              GetReportHTML(alcoholConfigurationOptions), BudgedReportSingleMode.AlcolohPrograme.GetDescription()
                );
        }

        public XElement GetReportEAPXML(IGenerateReportFormOptionsExpense alcoholConfigurationOptions)
        {
            reportConfig = alcoholConfigurationOptions;
            htmlService = new AlcoholBaseHtmlXMLGenerator(new XmlGeneratorCommonHelper());
            return GetReportTable(alcoholConfigurationOptions);
        }

        private XElement GetReportTable(IGenerateReportFormOptionsExpense configOptions)
        {
            // Overwrites the flag on the caller's options object with the value
            // ServiceReportDataHelper derives from the positions and the requested setting; the
            // header and every row below read it from here, so they agree on the column count.
            configOptions.ShowParagraphColumn = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, configOptions.ShowParagraphColumn);
            XElement tableStruct = htmlService.GetTableStructure(configOptions.ShowParagraphColumn);
            // The first data row carries the income total and the totals over all expense
            // positions, with right-aligned amount cells.
            var firstRowData = PrepareFirstParagrafData();
            firstRowData.ShowParagraph = configOptions.ShowParagraphColumn;
            firstRowData.AmountFormat = TableColumnFormatOptions.GetColumnAlignRight(true);
            XElement rowFirst = htmlService.AddRow(firstRowData); ;
            tableStruct.Add(rowFirst);
            // Only expense positions are grouped, one group per division unit, ordered by the
            // division symbol.
            var pos = from div in positions
                      where div.AttachmentType == AttachmentType.Wydatki
                      group div by div.DivisionUnit into g
                      orderby g.Key.Symbol

                      select g;
            foreach (var grouped in pos)
            {

                var divisionPositions = new List<BudgedPosition>(grouped);
                var colSummary = new ExpenseUnitColumnSum();
                // Sums the division's positions into the general, current and asset totals shown
                // on the division row.
                colSummary.RecalculateRecordSummary(divisionPositions.AsEnumerable());
                var args = new AlcoholReportRecordArguments();
                args.Division = grouped.Key.Symbol;
                args.Description = grouped.Key.Text;
                args.ExpenseValue = XmlHelper.ValueToDoublePrecision(colSummary.GeneralValue);
                args.CurrentValue = XmlHelper.ValueToDoublePrecision(colSummary.GeneralCurrent);
                args.AssetValue = XmlHelper.ValueToDoublePrecision(colSummary.GeneralAssets);

                args.GroupFormat = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Left, IsBold = true };
                args.ShowParagraph = configOptions.ShowParagraphColumn;
                // Division and chapter rows keep income at zero; summed income appears only in the
                // first row.
                args.IncomeValue = XmlHelper.ValueToDoublePrecision(zero);
                args.AmountFormat = TableColumnFormatOptions.GetColumnAlignRightBold(true);

                XElement rowDivision = htmlService.AddRow(args);
                tableStruct.Add(rowDivision);
                // Chapters are grouped within the current division only, so a chapter used by two
                // divisions appears under each with its own sums.
                var chapterGroups = from chap in grouped
                         group chap by chap.ChapterUnit into gg
                         orderby gg.Key.Symbol
                         select gg;
                foreach (var groupedChptter in chapterGroups)
                {
                    var colSummaryChapter = new ExpenseUnitColumnSum();
                    IEnumerable<BudgedPosition> budgedPositionsChapter = groupedChptter.AsEnumerable();
                    colSummaryChapter.RecalculateRecordSummary(budgedPositionsChapter);
                    var chapterArgs = new AlcoholReportRecordArguments();
                    chapterArgs.Paragraph = string.Empty;
                    // This empty value is overwritten with zero a few lines down, so zero is what
                    // reaches the row.
                    chapterArgs.IncomeValue = string.Empty;
                    chapterArgs.Chapter = groupedChptter.Key.Symbol;
                    chapterArgs.Description = groupedChptter.Key.Text;
                    chapterArgs.ExpenseValue = XmlHelper.ValueToDoublePrecision(colSummaryChapter.GeneralValue);
                    chapterArgs.CurrentValue = XmlHelper.ValueToDoublePrecision(colSummaryChapter.GeneralCurrent);
                    chapterArgs.AssetValue = XmlHelper.ValueToDoublePrecision(colSummaryChapter.GeneralAssets);
                    chapterArgs.GroupFormat = new TableColumnFormatOptions()
                    { CellTextAligment = CellTextAligment.Left, IsBold = true };
                    chapterArgs.ShowParagraph = configOptions.ShowParagraphColumn;
                    chapterArgs.IncomeValue = XmlHelper.ValueToDoublePrecision(zero);
                    chapterArgs.AmountFormat = TableColumnFormatOptions.GetColumnAlignRightBold(true);

                    XElement rowChapter = htmlService.AddRow(chapterArgs);

                    tableStruct.Add(rowChapter);
                    // Group rows reuse the chapter's column sums; XElement.Add spreads the
                    // returned list into separate table rows, keeping their order.
                    List<XElement> rows = AddRowsForVerticalGroupSummary(colSummaryChapter, configOptions.ShowParagraphColumn, budgedPositionsChapter);
                    tableStruct.Add(rows);
                }
            }
            return tableStruct;
        }
        /// <summary>
        /// Emits group rows in fixed order, 7 through 18. After group 17, the positions of group 16
        /// are listed as paragraph rows, and this happens even when the zero-value option hides
        /// groups 16 and 17.
        /// </summary>
        private List<XElement> AddRowsForVerticalGroupSummary(ExpenseUnitColumnSum colSummary, bool showParagraph, IEnumerable<BudgedPosition> chapterPositions)
        {
            var result = new List<XElement>();

            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName7);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName8);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName9);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName10);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName11);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName12);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName13);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName14);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName15);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName16);
            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName17);

            AddParagraphForGroup_16_And_17(showParagraph, chapterPositions, result);

            AddExpenseGroupColunnRow(colSummary, result, showParagraph, chapterPositions, VExpenseColumn.GroupName18);

            return result;
        }

        private void AddParagraphForGroup_16_And_17(bool showParagraph, IEnumerable<BudgedPosition> chapterPositions, List<XElement> list)
        {
            // Positions are picked by GroupName16's group number alone.
            var group_16_17 = commonGrouping.GetBudgedPositionsInGroup(chapterPositions, VExpenseColumn.GroupName16.ToInt());
            AddParagrafForGroup(list, group_16_17, showParagraph);
        }

        /// <summary>
        /// Adds nothing when the zero-value option hides this group. Otherwise the row takes its
        /// bold flag and alignment from commonGrouping, and its three amounts and description from
        /// ExpGroupDrawingDataArgs, which derives them from col and colValue. These amounts do not
        /// pass through ValueToDoublePrecision here.
        /// </summary>
        private void AddExpenseGroupColunnRow(ExpenseUnitColumnSum colSummary, List<XElement> list, bool showParagraph, IEnumerable<BudgedPosition> chapterPositions, VExpenseColumn col)
        {
            var colValue = colSummary.GetColumnValue(col.ToInt());
            if (ShowZeroValueGroup(colValue))
            {
                var formatGroup = new TableColumnFormatOptions();
                formatGroup.IsBold = commonGrouping.IsGroupColumnTextBold(col);
                formatGroup.CellTextAligment = commonGrouping.GetGroupColumnAligment(col);

                var expenseColumnArgs = new AlcoholReportRecordArguments();
                var groupDrawArgs = new ExpGroupDrawingDataArgs();

                groupDrawArgs.SetupColumnValueForGroup(col, colValue);

                expenseColumnArgs.CurrentValue = groupDrawArgs.SumOfCurrentExpense;
                expenseColumnArgs.ExpenseValue = groupDrawArgs.SumOfGeneralExpense;
                expenseColumnArgs.AssetValue = groupDrawArgs.SumOfAssetsExpense;
                expenseColumnArgs.Description = groupDrawArgs.GroupDescription;
                expenseColumnArgs.GroupFormat = formatGroup;
                expenseColumnArgs.ShowParagraph = showParagraph;
                expenseColumnArgs.IncomeValue = XmlHelper.ValueToDoublePrecision(zero);
                expenseColumnArgs.AmountFormat = TableColumnFormatOptions.GetColumnAlignRight(true);

                list.Add(htmlService.AddRow(expenseColumnArgs));


                // For groups that commonGrouping marks, the group's own positions follow directly
                // under the group row.
                if (commonGrouping.ShouldAddParagraphItemsToGroupSummary(col))
                {
                    var group_16_17 = commonGrouping.GetBudgedPositionsInGroup(chapterPositions, col.ToInt());
                    AddParagrafForGroup(list, group_16_17, showParagraph);
                }
            }
        }
        /// <summary>
        /// Dodaj pozycje opisujace sumowanie dla wybranej grupy
        /// </summary>
        private void AddParagrafForGroup(List<XElement> list, IEnumerable<BudgedPosition> positionsInGroup,
            bool showParagraph)
        {
            // Rows follow ParagraphP4 order; positions with equal codes keep their input order,
            // since OrderBy is stable.
            var ordered = positionsInGroup.OrderBy(pos => pos.ParagraphP4);
            foreach (var budgetPosition in ordered)
            {
                // Positions without a paragraph unit are skipped, since the row's description
                // comes from it.
                if (budgetPosition.ParagraphUnit != null)
                {
                    // Amounts come from the position's own ExpenseRecordSummary, not from the
                    // group sums.
                    var paragrafArgs = new AlcoholReportRecordArguments()
                    {
                        IncomeValue = string.Empty,
                        Paragraph = budgetPosition.ParagraphP4,
                        Description = budgetPosition.ParagraphUnit.Text,
                        GroupFormat = new TableColumnFormatOptions(),
                        Chapter = string.Empty,
                        ExpenseValue = XmlHelper.ValueToDoublePrecision(budgetPosition.ExpenseRecordSummary.GeneralValue),
                        AssetValue = XmlHelper.ValueToDoublePrecision(budgetPosition.ExpenseRecordSummary.GeneralAssets),
                        CurrentValue = XmlHelper.ValueToDoublePrecision(budgetPosition.ExpenseRecordSummary.GeneralCurrent),
                        ShowParagraph = showParagraph
                    };
                    paragrafArgs.IncomeValue = XmlHelper.ValueToDoublePrecision(zero);
                    paragrafArgs.AmountFormat = TableColumnFormatOptions.GetColumnAlignRight(true);
                    XElement rowParagraf = htmlService.AddRow(paragrafArgs);
                    list.Add(rowParagraf);
                }
            }
        }
        /// <summary>
        /// Returns false only when the hide-zero option is on and the value equals zero. For
        /// example, 0.00m equals decimal.Zero and is hidden, while -0.01m is shown.
        /// </summary>
        private bool ShowZeroValueGroup(decimal value)
        {
            if (reportConfig.NotShowGroupsWithValueZero)
            {
                if (value == decimal.Zero)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Income is the sum of Value over all income positions, while the description, paragraph,
        /// chapter and division labels come from the first income position in list order. With
        /// income positions of 100 and 50, the cell shows 150 under the first one's labels. With
        /// none, the labels stay unset and income is zero.
        /// </summary>
        private AlcoholReportRecordArguments PrepareFirstParagrafData()
        {
            var income = from posi in positions
                         where posi.AttachmentType == AttachmentType.Dochody
                         select posi;
            // income is a deferred query, so it is enumerated here and again by FirstOrDefault.
            decimal sumIncome = income.Sum(posv => posv.Value);

            var pos = income.FirstOrDefault();

            var firstDataParagraf = new AlcoholReportRecordArguments();
            firstDataParagraf.IncomeValue = XmlHelper.ValueToDoublePrecision(zero);
            if (pos != null)
            {
                firstDataParagraf.Chapter = string.Empty;
                firstDataParagraf.Description = pos.ParagraphUnit.Text;
                firstDataParagraf.Paragraph = pos.ParagraphP4;
                firstDataParagraf.IncomeValue = XmlHelper.ValueToDoublePrecision(sumIncome);
                firstDataParagraf.Chapter = pos.ChapterUnit.Symbol;
                firstDataParagraf.Division = pos.DivisionUnit.Symbol;
            }

            var expense = from posi in positions
                          where posi.AttachmentType == AttachmentType.Wydatki
                          select posi;

            // The general expense total sums Value, while the current and asset totals come from
            // each position's ExpenseRecordSummary.
            decimal sumExpenseGeneral = expense.Sum(pos => pos.Value);
            decimal sumExpenseCurrent = expense.Sum(c => c.ExpenseRecordSummary.GeneralCurrent);
            decimal sumExpenseAsset = expense.Sum(c => c.ExpenseRecordSummary.GeneralAssets);

            firstDataParagraf.ExpenseValue = XmlHelper.ValueToDoublePrecision(sumExpenseGeneral);
            firstDataParagraf.CurrentValue = XmlHelper.ValueToDoublePrecision(sumExpenseCurrent);
            firstDataParagraf.AssetValue = XmlHelper.ValueToDoublePrecision(sumExpenseAsset);

            return firstDataParagraf;

        }

        #region IWizardReportServiceGenerator
        public object GetWizardHtmlReport(object options)
        {
            // A non-matching object becomes null, and building the report then fails.
            // GetWizardVELVENEXReport throws an ArgumentException instead.
            IGenerateReportFormOptionsExpense opt = options as IGenerateReportFormOptionsExpense;
            return GetReportHTML(opt);
        }

        /// <summary>
        /// Follows the same path as GetReportEAPXML, but throws for options of the wrong type
        /// before any field is changed.
        /// </summary>
        public object GetWizardVELVENEXReport(object options)
        {
            if (options is IGenerateReportFormOptionsExpense alcoholOptionsModel)
            {
                reportConfig = alcoholOptionsModel;
                htmlService = new AlcoholBaseHtmlXMLGenerator(new XmlGeneratorCommonHelper());
                return GetReportTable(alcoholOptionsModel);
            }

            throw new ArgumentException("Nie przekazano konfiguracji dla raportu alkohole");
        }

        /// <summary>
        /// The report is always laid out in portrait orientation.
        /// </summary>
        public bool IsLandscape()
        {
            return false;
        }
        #endregion
    }

}
