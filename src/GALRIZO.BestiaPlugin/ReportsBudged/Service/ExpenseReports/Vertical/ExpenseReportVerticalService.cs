/*
 * Builds the vertical expense report as XElement tables, in HTML or VELVENEX XML form, from the
 * positions given to the constructor. The output form is chosen by the helper handed to a new
 * ExpenseGenVerticalBase stored in Generator, so each entry point replaces Generator before the
 * private builders run. The builders set and then read Generator's ShowParagraphColumn and
 * HideZeroValueGroup flags. Each table, for one task kind or for all positions, gets a header, a
 * general summary row, then rows for divisions, chapters and a fixed list of group columns.
 * Optional paragraph rows appear under some groups, and zero-valued groups can be hidden.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
    using GALRIZO.BestiaPlugin.Model.ExpenseModel;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Service.ExpenseReports;
    using GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator;
    using GALRIZO.BestiaPlugin.Utils;

    public class ExpenseReportVerticalService : ExpenseReportBase, IWizardReportServiceGenerator
    {
        // ReSharper disable once InconsistentNaming
        private const string DEFAULT_FONT_SIZE = "font-size:8px";

        /// <summary>
        /// Replaced by every entry point with a generator bound to the HTML or XML helper. The
        /// private builders read its flags, so two reports built on one instance at the same time
        /// would share these settings.
        /// </summary>
        protected ExpenseGenVerticalBase Generator;

        /// <summary>
        /// Supplies per-column formatting, plus the positions of a chapter that belong to a given
        /// group column.
        /// </summary>
        private ExpenseVerticalReportCommon commonGrouping = new ExpenseVerticalReportCommon();

        public ExpenseReportVerticalService(List<BudgedPosition> budgedPositions)
        {
            BudgedPositions = budgedPositions;
        }

        /// <summary>
        /// Builds the HTML form inside a div. With GroupByTaskKindAndParagraphGroupType set, the
        /// div holds a title and a table for each chosen task kind; otherwise it holds one table
        /// covering all positions.
        /// </summary>
        public XElement GetReportHtml(IGenerateReportFormOptionsExpense reportOptions)
        {
            Generator = new ExpenseGenVerticalBase(new HtmlGeneratorCommonHelper());
            var reportHtmlContainer = new XElement("div");

            if (reportOptions.GroupByTaskKindAndParagraphGroupType)
            {
                // Adding the list places each title and table as a separate child of the div.
                reportHtmlContainer.Add(GenerateReportForSelecetdBudgedKind(reportOptions.ChoosenTaskKind, reportOptions.ShowParagraphColumn, reportOptions.NotShowGroupsWithValueZero));
            }
            else
            {
                reportHtmlContainer.Add(this.GenerateReportForAllBudgedKind(reportOptions.ShowParagraphColumn, reportOptions.NotShowGroupsWithValueZero));
            }

            return reportHtmlContainer;
        }

        /// <summary>
        /// Same content, with the report title wrapped around it by HtmlGeneratorCommonHelper.
        /// </summary>
        public XElement GetReportHtml(IGenerateReportFormOptionsExpense reportOptions, string reportName)
        {
            var result = GetReportHtml(reportOptions);
            result = HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(result, reportName);
            return result;
        }

        /// <summary>
        /// Makes the same choice as the HTML path but uses the XML helper, and returns the titles
        /// and tables as a flat list instead of wrapping them in a div.
        /// </summary>
        public List<XElement> GetReportVELVENEX(IGenerateReportFormOptionsExpense reportOptions)
        {
            Generator = new ExpenseGenVerticalBase(new XmlGeneratorCommonHelper());

            var resultTableList = new List<XElement>();

            if (reportOptions.GroupByTaskKindAndParagraphGroupType)
            {
                resultTableList.AddRange(GenerateReportForSelecetdBudgedKind(reportOptions.ChoosenTaskKind, reportOptions.ShowParagraphColumn, reportOptions.NotShowGroupsWithValueZero));
            }
            else
            {
                resultTableList.Add(this.GenerateReportForAllBudgedKind(reportOptions.ShowParagraphColumn, reportOptions.NotShowGroupsWithValueZero));
            }

            return resultTableList;
        }

        /// <summary>
        /// Builds a single table for all task kinds, whose paragraph header is always "§", unlike
        /// the per-kind table, which can say "Grupa". A requested paragraph column is kept only
        /// when CanShowParagraphColumn agrees, and a column not requested is never turned on. The
        /// general summary row is added before the division rows so that it heads the table.
        /// </summary>
        private XElement GenerateReportForAllBudgedKind(bool showParagraphColumn, bool hideZeroValueGroup)
        {
            if (showParagraphColumn)
            {
                showParagraphColumn = paragraphVisibleService.CanShowParagraphColumn(this.BudgedPositions);
            }

            Generator.ShowParagraphColumn = showParagraphColumn;
            Generator.HideZeroValueGroup = hideZeroValueGroup;

            var xmlTable = Generator.GetReportTableHeader("§");
            this.AddTableGeneralSummaryForAllPositions(xmlTable, BudgedPositions);

            var tableData = DrawReport(BudgedPositions, showParagraphColumn);
            xmlTable.Add(tableData);

            return xmlTable;
        }

        /// <summary>
        /// Expects Generator to be set already, as GetReportHtml and GetReportVELVENEX do. Only the
        /// zero-group flag is set here; the paragraph flag is set per kind in
        /// GenerateReportForBudged. Output is a title then a table for each kind, in list order,
        /// and an empty list yields an empty result.
        /// </summary>
        public List<XElement> GenerateReportForSelecetdBudgedKind(List<TaskKind> taskKindList, bool showParagraphColumn, bool notShowGroupsWithValueZero)
        {
            Generator.HideZeroValueGroup = notShowGroupsWithValueZero;

            var resultXmlElementList = new List<XElement>();

            foreach (var taskKind in taskKindList)
            {
                var tableTittle = Generator.AddTableReportTitleElement(taskKind);
                resultXmlElementList.Add(tableTittle);
                resultXmlElementList.AddRange(GenerateReportForBudged(taskKind, showParagraphColumn));
            }

            return resultXmlElementList;
        }

        /// <summary>
        /// Sums the given positions once and adds a row with the general value, current and asset
        /// totals, each converted with ValueToDoublePrecision.
        /// </summary>
        private void AddTableGeneralSummaryForAllPositions(XElement xmlTable, List<BudgedPosition> positions)
        {
            var papragraphColumnSummary = new ExpenseUnitColumnSum();
            papragraphColumnSummary.RecalculateRecordSummary(positions);

            xmlTable.Add(
                                 Generator.SummaryRowGeneral_ForAllPositions(
                                     papragraphColumnSummary.GeneralValue.ValueToDoublePrecision(),
                                     papragraphColumnSummary.GeneralCurrent.ValueToDoublePrecision(),
                                     papragraphColumnSummary.GeneralAssets.ValueToDoublePrecision()));
        }

        /// <summary>
        /// Standalone HTML entry for one task kind, used by the task-assigned report. It installs
        /// its own generator, so no earlier call is needed.
        /// </summary>
        public List<XElement> GenerateReportForBudgedHTML(TaskKind taskKind, bool showParagraphColumn, bool hideZeroValueGroup)
        {
            Generator = new ExpenseGenVerticalBase(new HtmlGeneratorCommonHelper());
            Generator.HideZeroValueGroup = hideZeroValueGroup;

            return GenerateReportForBudged(taskKind, showParagraphColumn);
        }

        /// <summary>
        /// XML counterpart of GenerateReportForBudgedHTML, which likewise installs its own
        /// generator.
        /// </summary>
        public List<XElement> GenerateReportForBudgedVELVENEX(TaskKind taskKind, bool showParagraphColumn, bool hideZeroValueGroup)
        {
            Generator = new ExpenseGenVerticalBase(new XmlGeneratorCommonHelper());
            Generator.HideZeroValueGroup = hideZeroValueGroup;

            return GenerateReportForBudged(taskKind, showParagraphColumn);
        }

        /// <summary>
        /// Builds one table for a single task kind and returns it in a one-element list. The
        /// paragraph-visibility check and the header choice look at all positions of the instance,
        /// while the summary and rows use only the kind's positions. A kind with no positions still
        /// gets a header and a summary row built from an empty list.
        /// </summary>
        private List<XElement> GenerateReportForBudged(TaskKind taskKind, bool showParagraphColumn)
        {
            var resultXmlElementList = new List<XElement>();

            if (showParagraphColumn)
            {
                showParagraphColumn = paragraphVisibleService.CanShowParagraphColumn(this.BudgedPositions);
            }

            Generator.ShowParagraphColumn = showParagraphColumn;

            // If any position of any kind has a ParagraphP4, the header reads "§"; if none has
            // one, it reads "Grupa".
            bool hasAnyLimitProgramPositionWithGroup = this.BudgedPositions.Where(x => x.ParagraphP4.IsNotNullOrEmpty()).Any();
            
            var budgedParagraphColumnName = hasAnyLimitProgramPositionWithGroup ? "§" : "Grupa";
            var xmlTable = Generator.GetReportTableHeader(budgedParagraphColumnName);

            /*skip others kind*/
            var budgedPositions = this.BudgedPositions
                .Where(a => a.BudgedKind == taskKind)
                .ToList();

            AddTableGeneralSummaryForAllPositions(xmlTable, budgedPositions);

            var tableData = DrawReport(budgedPositions, showParagraphColumn);
            xmlTable.Add(tableData);
            resultXmlElementList.Add(xmlTable);

            return resultXmlElementList;
        }

        /// <summary>
        /// Walks the tree built from the positions. Each division gets a row with its summed
        /// columns, then each of its chapters gets a row followed by group rows for GroupName7 to
        /// GroupName18 in that fixed order. A failure inside a chapter is rethrown with the chapter
        /// symbol, which the division handler wraps again with the division symbol, so the original
        /// exception sits two InnerException levels down.
        /// </summary>
        private IEnumerable<XElement> DrawReport(IEnumerable<BudgedPosition> positions, bool showParagraph)
        {
            var xmlReportRowList = new List<XElement>();
            var budgedTree = new BudgedUnitsTree(positions);

            if (budgedTree.IsNotNull())
            {
                foreach (var division in budgedTree)
                {
                    try
                    {
                        // Division totals come from division.Positions, while chapter totals below
                        // are summed from the chapter's own positions. Each chapter sum is also
                        // where the group rows read their values.
                        var sumDivision = new ExpenseUnitColumnSum();
                        sumDivision.RecalculateRecordSummary(division.Positions);

                        var itemXmlDivision = Generator.AddRowForBudgedUnit(division.Unit, division.Unit.Symbol, sumDivision);
                        xmlReportRowList.Add(itemXmlDivision);

                        foreach (var chapter in division)
                        {
                            try
                            {
                                var chapterSummarySum = new ExpenseUnitColumnSum();
                                chapterSummarySum.RecalculateRecordSummary(chapter);

                                var itemXmlChapter = Generator.AddRowForBudgedUnit(chapter.Unit, chapter.Unit.Symbol, chapterSummarySum);
                                xmlReportRowList.Add(itemXmlChapter);
                                // The order of these calls fixes the order of the group rows under
                                // each chapter; moving a line moves its row.
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName7, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName8, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName9, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName10, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName11, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName12, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName13, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName14, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName15, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName16, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName17, chapterSummarySum, chapter, showParagraph));
                                xmlReportRowList.AddRange(GetRowForExpenseColumn(VExpenseColumn.GroupName18, chapterSummarySum, chapter, showParagraph));
                            }
                            catch (System.Exception e)
                            {
                                throw new System.Exception("Wystąpił wyjątek podczas generowania raportu 'Wydatki' w rozdziale: " + chapter.Unit.Symbol, e);
                            }
                            /*** END FOR CHAPTER ***/
                        }
                        /*** END FOR DIVISION ***/
                    }
                    catch (System.Exception e)
                    {
                        throw new System.Exception("Wystąpił wyjątek podczas generowania raportu 'Wydatki' w dziale: " + division.Unit.Symbol, e);
                    }
                }
            }

            return xmlReportRowList.ToList();
        }

        /// <summary>
        /// Returns the rows for one group column of a chapter. There are none when the group is
        /// hidden as zero. Otherwise there is the group row, and, when paragraphs are shown and the
        /// column allows them, one row per position in the group, sorted by ParagraphOrGroup. The
        /// group value is read from the chapter sum by the column's integer value.
        /// </summary>
        private IEnumerable<XElement> GetRowForExpenseColumn(VExpenseColumn column, ExpenseUnitColumnSum summary, BudgedChapter chapter, bool showParagraph)
        {
            var xmlTable = new List<XElement>();

            // Formatting is fixed per column: GroupName15 is bold, GroupName8 and GroupName9 are
            // right-aligned, and the rest are left-aligned.
            var formatOptions = new TableColumnFormatOptions
            {
                IsBold = commonGrouping.IsGroupColumnTextBold(column),
                CellTextAligment = commonGrouping.GetGroupColumnAligment(column)
            };

            var groupValue = summary.GetColumnValue(column.ToInt());
            if (ShowZeroValueGroup(groupValue))
            {
                var groupDrawingData = new ExpGroupDrawingDataArgs();
                groupDrawingData.SetupColumnValueForGroup(column, groupValue);
                xmlTable.Add(Generator.AddGroupRecordCommon(groupDrawingData, formatOptions));

                if (showParagraph)
                {
                    if (commonGrouping.ShouldAddParagraphItemsToGroupSummary(column))
                    {
                        var budgedPositionsInGroup = commonGrouping.GetBudgedPositionsInGroup(chapter, column.ToInt());
                        if (budgedPositionsInGroup.IsNotNull())
                        {
                            foreach (var position in budgedPositionsInGroup)
                            {
                                var rowSum = new ExpenseUnitColumnSum();
                                // A one-position sum gives each paragraph row its own column
                                // values.
                                rowSum.RecalculateRecordSummary(new List<BudgedPosition> { position });
                                string paragraphId = string.Empty;
                                ClassificationUnitItem paragraphValue = null;

                                // A paragraph unit takes precedence, and its row is labelled with
                                // ParagraphP4. A position with only a paragraph group unit is
                                // labelled with its Group.
                                if (position.ParagraphUnit.IsNotNull())
                                {
                                    paragraphId = position.ParagraphP4;
                                    paragraphValue = position.ParagraphUnit;
                                }
                                else if (position.ParagraphGroupUnit.IsNotNull())
                                {
                                    paragraphId = position.Group;
                                    paragraphValue = position.ParagraphGroupUnit.GetClassificationUnitItem();
                                }
                                else
                                {
                                    // As in the horizontal report, a position with neither unit
                                    // gets no row of its own.
                                    continue;
                                }

                                // When the position has a task name, it replaces the unit text.
                                // For a paragraph unit, this sets Text on the object the position
                                // itself holds, so the change remains on that position after the
                                // row is built.
                                if (position.TaskName.IsNotNullOrEmpty())
                                {
                                    paragraphValue.Text = position.TaskName;
                                }

                                xmlTable.Add(Generator.AddRowForBudgedUnit(paragraphValue, paragraphId, rowSum));
                            }
                        }
                    }
                }
            }

            return xmlTable;
        }

        /// <summary>
        /// Returns whether a group row is drawn. With HideZeroValueGroup on, a value of 0 hides the
        /// row and 0.01 shows it; with it off, every group is drawn. The comparison is exact on
        /// decimal.
        /// </summary>
        private bool ShowZeroValueGroup(decimal value)
        {
            if (this.Generator.HideZeroValueGroup && value == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The options object is cast with `as`, so an object of another type reaches GetReportHtml
        /// as null. This returns the div XElement, while the VELVENEX entry below returns a
        /// List&lt;XElement&gt;.
        /// </summary>
        public virtual object GetWizardHtmlReport(object options)
        {
            var openOptions = options as IGenerateReportFormOptionsExpense;
            return this.GetReportHtml(openOptions);
        }

        public virtual object GetWizardVELVENEXReport(object options)
        {
            var openOptions = options as IGenerateReportFormOptionsExpense;
            return this.GetReportVELVENEX(openOptions);
        }

        // ReSharper disable once InconsistentNaming EasyToFix
        public bool IsLandscape()
        {
            // The vertical expense report is always laid out in portrait.
            return false;
        }
    }
}
