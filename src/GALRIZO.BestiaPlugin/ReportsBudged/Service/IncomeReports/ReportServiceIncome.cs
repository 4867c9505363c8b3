/*
 * Builds the income budget table as a list of XElement rows, in HTML or XML form depending on
 * which row helper and summary generator an entry point installs first. Each generating entry
 * point sets IncomehtmlHelper and htmlSummaryGenerator, and sets hideP4SummaryForChapter from its
 * options or argument, before calling the shared private builders; those builders read the fields
 * and do not set the helper. Positions flow from positionsData through filters by task kind and
 * paragraph group type. GeneratePartTableForCategory then groups them by division, optionally by
 * chapter, and by paragraph, adding unit rows and summary rows. After the tables,
 * MainSummaryCalculatorIncomeBudged turns the positions into data for the closing summary table.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.IncomeReports;
using GALRIZO.BestiaPlugin.Service.IncomeReports.XMLGenerator;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports
{
    /// <summary>
    /// One instance holds one position list and can produce several reports from it. Each call
    /// rewrites the helper, summary generator and flag fields that the private builders read, so
    /// the output format follows the most recent entry point.
    /// </summary>
    public class ReportServiceIncome : IWizardReportServiceGenerator
    {
        /// <summary>
        /// Builds titles, headers, unit rows and break elements around either
        /// HtmlGeneratorCommonHelper or XmlGeneratorCommonHelper. It stays null until an entry
        /// point assigns it, and every private builder calls it, so it must be set before them.
        /// </summary>
        IncomeGeneratorBase IncomehtmlHelper;

        /// <summary>
        /// Positions for all task kinds and both paragraph group types. The constructor stores the
        /// given list itself, so changes made to that list later show up in reports generated
        /// afterwards.
        /// </summary>
        protected List<BudgedPosition> positionsData;
        /// <summary>
        /// Defaults to the HTML summary generator. The VELVENEX entry points and the grouped HTML entry
        /// point replace it before they generate anything.
        /// </summary>
        protected IncomeSummaryGeneratorBase htmlSummaryGenerator = new IncomeHtmlSummaryGenerator();
        /// <summary>
        /// When true, a chapter's summary row is skipped if the sum over its positions passing
        /// P4NotIn_0_3_4() is zero. Division summary rows ignore this flag.
        /// </summary>
        protected bool hideP4SummaryForChapter;
        /// <summary>
        /// Recomputed at the start of each table from positionsData and the user option.
        /// GetSummryValues reads it, so it reflects the most recently built table.
        /// </summary>
        protected bool isShowChapterColumnEnabled;


        public ReportServiceIncome(List<BudgedPosition> positionsData)
        {
            this.positionsData = positionsData;
        }

        /// <summary>
        /// Builds one task kind's section: a title, a spacer div and one table holding current rows
        /// plus their total, asset rows plus their total, and a grand total for the kind. The table
        /// is added to the returned list before its rows, and the later table.Add calls fill that
        /// same object. AddSummaryColumn is called for each total even when a part has no
        /// positions, so it then receives zero sums.
        /// </summary>
        private List<XElement> GenerateReportForTaksKind(TaskKind budgedKind, bool showChapterColumnUserOption)
        {
            List<XElement> htmlElements = new List<XElement>();

            // nazwa zadania
            var reportKindTitleName = IncomehtmlHelper.GetReportKindTitleName(budgedKind.GetDescription());
            htmlElements.Add(reportKindTitleName);

            // wiersz ze stylem tablicy
            XElement tableDiv = new XElement("div",
                  new XAttribute("style",
                      "margin:10px 0px 10px 0px;"
                      ));
            htmlElements.Add(tableDiv);

            // rozdział nie będzie wydrukowany jeżeli wszytkie wartośći w rozdziale są równe 0 i flaga ukryj przeliczniki 0 jest np z-ustawiona
            isShowChapterColumnEnabled = ServiceReportDataHelper.This.IsChapterColumnShouldBeVisible(positionsData, showChapterColumnUserOption);
            XElement table = IncomehtmlHelper.DrawHtmlTableHeaderAndColumnNumber(isShowChapterColumnEnabled);
            htmlElements.Add(table);

            // This flag is used to mark if the new grroup lines should be 
            // added below the previous section
            bool addLineSeparatorForGroup = false;

            // This is a lazy filter, so it is evaluated again each time a part below filters,
            // counts or sums it. With no positions of this kind, the table still gets its header
            // and the three total calls.
            IEnumerable<BudgedPosition> positionForKind = positionsData.Where(a => a.BudgedKind == budgedKind);

            #region I. Pasywa - czesc biezaca
            var currentBudgedPositions = GetPositionForParagraphType(
                positionForKind,
                ParagraphGroupType.Biezace);


            // Passing the flag by ref lets the current part set it to true when it has rows, so
            // the asset part's group header gets the separator. If the current part is empty, the
            // asset header is drawn without it.
            var currentBudgedTableRows = GeneratePartTableForCategory(
                    currentBudgedPositions,
                    ParagraphGroupType.Biezace,
                    isShowChapterColumnEnabled,
                    ref addLineSeparatorForGroup
                );
            table.Add(currentBudgedTableRows);

            #region I. A - Aktywa - Razem Część bieżąca
            var sumRowI = AddSummaryColumn(
                        currentBudgedPositions.ToList(),
                        isShowChapterColumnEnabled,
                        IncomeSummaryRowType.GeneralForTaskCurrent
                        );
            table.Add(sumRowI);
            #endregion Razem Część bieżąca

            #endregion

            #region II. Aktywa - część majątkowa
            var assetBudgedPositions = GetPositionForParagraphType(
                positionForKind,
                ParagraphGroupType.Majatkowe);

            var assetBudgedTableRows = GeneratePartTableForCategory(
                    assetBudgedPositions,
                    ParagraphGroupType.Majatkowe,
                    isShowChapterColumnEnabled,
                    ref addLineSeparatorForGroup
                );
            table.Add(assetBudgedTableRows);

            #region II. Aktywa - Razem Część majątkowa
            var sumRowII = AddSummaryColumn(
                        assetBudgedPositions.ToList(),
                        isShowChapterColumnEnabled,
                        IncomeSummaryRowType.GeneralForTaskAsset
                        );
            table.Add(sumRowII);
            #endregion - Razem Część majątkowa
            #endregion

            #region III. Aktywa - Razem
            // The kind total sums positionForKind. It equals current plus asset only when every
            // position has one of these two group types; a position of any other type counts here
            // but in neither part.
            var sumRowIII = AddSummaryColumn(
                        positionForKind.ToList(),
                        isShowChapterColumnEnabled,
                        IncomeSummaryRowType.GeneralForTask
                        );
            table.Add(sumRowIII);
            #endregion

            return htmlElements;
        }

        /// <summary>
        /// Generates the whole report based on selected options - for wizard and THML
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public XElement GenerateHtmlReport(object options)
        {
            // Installs the HTML row helper. The private overload below installs the matching HTML
            // summary generator, so both halves of the output are HTML.
            IncomehtmlHelper = new IncomeGeneratorBase(new HtmlGeneratorCommonHelper());
            bool addTitle = true;
            return GenerateHtmlReport(options, addTitle);
        }

        /// <summary>
        /// Generates the whole report based on selected options - for wizard and THML
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        private XElement GenerateHtmlReport(object options, bool addTitle)
        {
            htmlSummaryGenerator = new IncomeHtmlSummaryGenerator();
            var result = new XElement("div");

            // Only the standalone HTML report gets the margin style and the title element. The
            // wizard passes false and gets a bare div.
            if (addTitle)
            {
                result.Add(new XAttribute("style",
                "margin:10px 0px 10px 0px;"
                ));
                result.Add(HtmlGeneratorCommonHelper.GetReportTitleElement("Tabela dochody"));
            }

            var showChapter = options as IGenerateRaportFormOptonsIncome;
            this.hideP4SummaryForChapter = showChapter.NotShowChapterSummaryForValueZero;


            var reportTitle = string.Empty;
            // When GroupByTaskKindAndParagraphGroupType is set, a separate table is built for each
            // chosen task kind. Otherwise all positions, of every kind, go into one table split
            // only by paragraph group type.
            if (showChapter.GroupByTaskKindAndParagraphGroupType)
            {
                // Adding a list to an XElement adds each of its elements as a child of the div, in
                // list order.
                result.Add(
                        GenerateReportForTaskKinds(
                            showChapter.ChoosenTaskKind,
                            showChapter.ShowChapterColumn)
                    );
            }
            else
            {
                result.Add(GenerateReportTaksKindAndGroupByParagraphGroupType(showChapter.ShowChapterColumn));
            }

            return result;
        }


        /// <summary>
        /// Generates the whole report based on selected options - for wizard and THML
        /// </summary>
        /// <param name="reportOptions"></param>
        /// <returns></returns>
        public List<XElement> GenerateReportVELVENEX(object reportOptions)
        {
            // The VELVENEX path switches both the row helper and the summary generator to the XML
            // versions. The HTML and XML outputs use the same row-building code.
            IncomehtmlHelper = new IncomeGeneratorBase(new XmlGeneratorCommonHelper());
            htmlSummaryGenerator = new IncomeEAPxmlSummaryGenerator();
            List<XElement> result = new List<XElement>();

            // The same cast requirement as the HTML path applies: an options object of another
            // type leads to a NullReferenceException on the next line. No title is added, and the
            // caller receives the bare element list.
            var showChapter = reportOptions as IGenerateRaportFormOptonsIncome;
            this.hideP4SummaryForChapter = showChapter.NotShowChapterSummaryForValueZero;

            if (showChapter.GroupByTaskKindAndParagraphGroupType)
            {
                result.AddRange(
                        GenerateReportForTaskKinds(
                                    showChapter.ChoosenTaskKind,
                                    showChapter.ShowChapterColumn)
                    );
            }
            else
            {
                result.AddRange(GenerateReportTaksKindAndGroupByParagraphGroupType(showChapter.ShowChapterColumn));
            }

            return result;
        }
        /// <summary>
        /// Generates the whole report
        /// </summary>
        /// <returns></returns>
        private List<XElement> GenerateReportForTaskKinds(
                                        List<TaskKind> selectedBudgedKind,
                                        bool showChapterColumnUserOption
            )
        {

            List<XElement> htmlElements = new List<XElement>();
            // For multiple report
            // put page break before the table is generated
            int i = 0;
            foreach (var budgedKind in selectedBudgedKind)
            {
                // i counts the sections already emitted, so a break element goes between sections
                // but never before the first. For kinds A, B and C, the output is A, break, B,
                // break, C.
                if (i > 0)
                {
                    htmlElements.Add(IncomehtmlHelper.AddBreakElement());
                }

                i++;
                htmlElements.AddRange(GenerateReportForTaksKind(budgedKind, showChapterColumnUserOption));
            }

            // summary of all selected budged kind
            var positionList = GetPositionInTaskList(positionsData, selectedBudgedKind).ToList();

            // The calculator receives the raw user option rather than the computed
            // isShowChapterColumnEnabled that the tables used.
            MainSummaryCalculatorIncomeBudged mainCalcul = new MainSummaryCalculatorIncomeBudged(showChapterColumnUserOption);
            var mainData  = mainCalcul.GetMainSummaryReportData(positionList);

            var tableSummryUnderPosition = htmlSummaryGenerator.AddTableSummaryForReport(mainData);
            htmlElements.AddRange(tableSummryUnderPosition);

            return htmlElements;
        }

        /// <summary>
        /// For callers that hold the two flags instead of an options object. It installs the HTML
        /// helper and summary generator, sets the chapter hide flag, and builds the ungrouped table
        /// plus the main summary.
        /// </summary>
        public IEnumerable<XElement> GenerateReportTaksKindAndGroupByParagraphGroupTypeHtml(bool showChapter, bool IncomeHideGroupWithZeroValue)
        {
            htmlSummaryGenerator = new IncomeHtmlSummaryGenerator();
            IncomehtmlHelper = new IncomeGeneratorBase(new HtmlGeneratorCommonHelper());
            hideP4SummaryForChapter = IncomeHideGroupWithZeroValue;
            return GenerateReportTaksKindAndGroupByParagraphGroupType(showChapter);
        }


        /// <summary>
        /// XML counterpart of the method above. Only the helper and summary generator differ, so
        /// both outputs have the same grouping and ordering.
        /// </summary>
        public IEnumerable<XElement> GenerateReportTaksKindAndGroupByParagraphGroupTypeVelvenex(bool showChapter, bool IncomeHideGroupWithZeroValue)
        {
            htmlSummaryGenerator = new IncomeEAPxmlSummaryGenerator();
            IncomehtmlHelper = new IncomeGeneratorBase(new XmlGeneratorCommonHelper());
            hideP4SummaryForChapter = IncomeHideGroupWithZeroValue;
                return  GenerateReportTaksKindAndGroupByParagraphGroupType(showChapter);
        }

        /// <summary>
        /// Builds a single table over every position in positionsData, regardless of task kind:
        /// current rows, then asset rows, then the main summary after the table. Unlike
        /// GenerateReportForTaksKind, it adds no per-part or per-kind total rows and puts no title
        /// or spacer div before the table.
        /// </summary>
        private List<XElement> GenerateReportTaksKindAndGroupByParagraphGroupType(bool showChapterColumnUserOption)
        {
            List<XElement> htmlElements = new List<XElement>();

            // można by pozwolić na wyłączenie tej kolumny ale tylko dla budżetu 

            isShowChapterColumnEnabled = ServiceReportDataHelper.This
                                            .IsChapterColumnShouldBeVisible
                                            (positionsData, showChapterColumnUserOption);
            XElement table = IncomehtmlHelper.DrawHtmlTableHeaderAndColumnNumber(isShowChapterColumnEnabled);
            htmlElements.Add(table);

            // This flag is used to mark if the new grroup lines should be 
            // added below the previous section
            bool addLineSeparatorForGroup = false;

            #region I. Pasywa - część bieżąca

            var currentBudgedPositions = GetPositionForParagraphType(
                positionsData,
                ParagraphGroupType.Biezace);

            // With no current positions nothing is added and addLineSeparatorForGroup stays false,
            // so the asset header below is drawn without a separator.
            if (currentBudgedPositions.Count() > 0)
            {
                var currentBudgedTableRows = GeneratePartTableForCategory(
                    currentBudgedPositions,
                    ParagraphGroupType.Biezace,
                    isShowChapterColumnEnabled,
                    ref addLineSeparatorForGroup
                );
                table.Add(currentBudgedTableRows);
            }
            #endregion - Pasywa - część bieżąca

            #region II. Pasywa - część majątkowa

            var assetBudgedPositions =
                GetPositionForParagraphType(
                    positionsData,
                    ParagraphGroupType.Majatkowe
                );

            if (assetBudgedPositions.Count() > 0)
            {
                var assetBudgedTableRows = GeneratePartTableForCategory(
                        assetBudgedPositions,
                        ParagraphGroupType.Majatkowe,
                        isShowChapterColumnEnabled,
                        ref addLineSeparatorForGroup
                    );
                table.Add(assetBudgedTableRows);
            }

            #endregion - Pasywa - część majątkowa

            // The summary covers all positions of all kinds, the same set as the table above.
            MainSummaryCalculatorIncomeBudged mainCalcul = new MainSummaryCalculatorIncomeBudged(showChapterColumnUserOption);
            var mainData = mainCalcul.GetMainSummaryReportData(this.positionsData);

            var tableSummryUnderPosition = htmlSummaryGenerator.AddTableSummaryForReport(mainData);
            htmlElements.AddRange(tableSummryUnderPosition);
            
            return htmlElements;
        }

        /// <summary>
        /// Lazily yields positions whose BudgedKind equals a selected kind. Kinds form the outer
        /// loop and positions the inner one, so the output keeps the selection order, at a cost of
        /// kinds times positions comparisons.
        /// </summary>
        private IEnumerable<BudgedPosition> GetPositionInTaskList(List<BudgedPosition> positions, List<TaskKind> selectedBudgedKind)
        {
            foreach (var budgedKind in selectedBudgedKind)
            {
                foreach (var budgedPosition in positions)
                {
                    if (budgedKind == budgedPosition.BudgedKind)
                    {
                        yield return budgedPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same IncomeSummaryArgs as AddSummaryColumn, but takes the chapter flag from
        /// the isShowChapterColumnEnabled field instead of a parameter.
        /// </summary>
        private IncomeSummaryArgs GetSummryValues(IEnumerable<BudgedPosition> positions, IncomeSummaryRowType type)
        {
            IncomeSummaryArgs args = new IncomeSummaryArgs()
            {
                ShowChapterColumn = isShowChapterColumnEnabled,
                ValueGeneral = positions.Sum(m => m.Value),
                ValueInGroup = positions.Where(z => z.P4NotIn_0_3_4()).Sum(m => m.Value),
                RowType = type
            };
            return args;
        }


        /// <summary>
        ///  AddSummaryColumn
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="showChapterColumn"></param>
        /// <param name="summaryType"></param>
        /// <returns></returns>
        private IEnumerable<XElement> AddSummaryColumn(List<BudgedPosition> positions, bool showChapterColumn, IncomeSummaryRowType summaryType)
        {

            var retValue = new IncomeSummaryArgs()
            {
                ShowChapterColumn = showChapterColumn,
                ValueGeneral = positions.Sum(m => m.Value),
                ValueInGroup = positions.Where(z => z.P4NotIn_0_3_4()).Sum(m => m.Value),
                RowType = summaryType
            };

            return htmlSummaryGenerator.AddTableSummaryUnderTaskKind(retValue);
        }




        /// <summary>
        /// DrawTableOnSheet
        /// </summary>
        /// <param name="bpositions"></param>
        /// <param name="showChapterColumn"></param>
        /// <param name="addLineSeparator"></param>
        /// <returns></returns>
        private IEnumerable<XElement> GeneratePartTableForCategory(
            IEnumerable<BudgedPosition> bpositions, 
            ParagraphGroupType groupType,
            bool showChapterColumn,
            ref bool addLineSeparator)
        {
            List<XElement> rowsList = new List<XElement>();

            if (bpositions.Count() == 0)
            {
                return rowsList;
            }

            // Header row i.e. Zestawienie wydatkow na...
            rowsList.AddRange(IncomehtmlHelper.GetTableGroupHeader(
                            groupType,
                            showChapterColumn,
                            addLineSeparator
                            ));


            // In case of Row type after first run tells another to draw the new line with legend row
            if (bpositions.Count() > 0)
            {
                addLineSeparator = true;
            }

            // Groups use the DivisionUnit object itself as the key, so grouping follows that
            // type's equality, while ordering uses only its Symbol.
            var divGroupList = bpositions.GroupBy(z => z.DivisionUnit).OrderBy(a => a.Key.Symbol);

            // GROUP DIVISION
            foreach (var divGroup in divGroupList)
            {
                DrawDivisionColumnAndRowSummary(showChapterColumn, rowsList, divGroup);

                // GROUP FIRST CHAPTER
                if (showChapterColumn)
                {
                    // Chapters are grouped by the ChapterUnit object in the same way and ordered
                    // by Symbol within their division.
                    var chapterGroupList = divGroup.GroupBy(a => a.ChapterUnit).OrderBy(a => a.Key.Symbol);
                    // GROUP CHAPTER
                    foreach (var chaptGroup in chapterGroupList)
                    {
                        DrawChapterColumnAndRowSummary(showChapterColumn, rowsList, chaptGroup);

                        // GROUP PARAGRAPH

                        var paragraphGroupList = chaptGroup.GroupBy(a => a.ParagraphP4).OrderBy(a => a.Key);
                        foreach (var paragraphGroup in paragraphGroupList)
                        {
                            DrawParagrafColumnAndRowSummary(showChapterColumn, rowsList, paragraphGroup);
                        }
                    }

                }
                else
                {
                    // Paragraph groups are ordered by the P4 string with the default string
                    // comparer, so codes sort as text rather than as numbers.
                    var paragraphGroupList = divGroup.GroupBy(a => a.ParagraphP4).OrderBy(a => a.Key);
                    foreach (var paragraphGroup in paragraphGroupList)
                    {
                        DrawParagrafColumnAndRowSummary(showChapterColumn, rowsList, paragraphGroup);
                    }
                }
            }
            return rowsList;
        }



        /// <summary>
        /// Filters only given paragraph type
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="groupType"></param>
        /// <returns></returns>
        private IEnumerable<BudgedPosition>
            GetPositionForParagraphType(
                IEnumerable<BudgedPosition> positions,
                ParagraphGroupType groupType)
        {
            var currentBudged = positions.Where(a => a.ParagraphGroupType == groupType);
            return currentBudged;
        }

        #region draw xml row items

        /// <summary>
        /// CField for division column
        /// </summary>
        /// <param name="showChapterColumn"></param>
        /// <param name="rowsList"></param>
        /// <param name="categoryGroup"></param>
        private void DrawDivisionColumnAndRowSummary(bool showChapterColumn, List<XElement> rowsList, IGrouping<ClassificationUnitItem, BudgedPosition> categoryGroup)
        {

            // Sums only positions whose DivisionUnit Id equals the key's Id, then formats the
            // total with XmlHelper.ValueToDoublePrecision for the division row.
            string divisionValueString = XmlHelper.ValueToDoublePrecision(
                            categoryGroup
                                .Where(z => z.DivisionUnit.Id.Equals(categoryGroup.Key.Id))
                                .Sum(z => z.Value)
                                );

            rowsList.Add(
                IncomehtmlHelper.UnitHtmlRow(
                        categoryGroup.Key,
                        categoryGroup.Key.Symbol,
                        divisionValueString,
                        showChapterColumn
                        )
                );

            // Row summary under the division
            bool hideIfZero = false;
            // With hideIfZero false, the division summary row is drawn even when its filtered sum
            // is zero.
            DrawSummaryRowUnderDivisionOrChapter(showChapterColumn,rowsList, categoryGroup, hideIfZero);
        }


        /// <summary>
        /// Chapter Column
        /// </summary>
        /// <param name="showChapterColumn"></param>
        /// <param name="rowsList"></param>
        /// <param name="categoryGroup"></param>
        private void DrawChapterColumnAndRowSummary(bool showChapterColumn, List<XElement> rowsList, IGrouping<ClassificationUnitItem, BudgedPosition> categoryGroup)
        {
            // The chapter total sums the whole group with no Id filter, unlike the division total.
            string chapterValueString = XmlHelper.ValueToDoublePrecision(
                            categoryGroup.Sum(z => z.Value)
                                );
            // After this row, the chapter summary is drawn with hideP4SummaryForChapter, so it is
            // skipped when that flag is set and its filtered sum is zero.
            rowsList.Add(
                IncomehtmlHelper.UnitHtmlRow(
                        categoryGroup.Key,
                        categoryGroup.Key.Symbol,
                        chapterValueString,
                        showChapterColumn
                        )
                );

            // Row summary under the chapter
            DrawSummaryRowUnderDivisionOrChapter(showChapterColumn, rowsList, categoryGroup, hideP4SummaryForChapter);
        }



        /// <summary>
        /// Summary row under Division and Chapter - for Fix bug 3437
        /// </summary>
        /// <param name="showChapterColumn"></param>
        /// <param name="rowsList"></param>
        /// <param name="categoryGroup"></param>
        private void DrawSummaryRowUnderDivisionOrChapter(bool showChapterColumn, List<XElement> rowsList, IGrouping<ClassificationUnitItem, BudgedPosition> categoryGroup, bool hideIfZero)
        {
            // remover 0-3-4  P4 - used to check if in P1 and in P4 are some Revenue
            decimal remover_0_3_4_values = categoryGroup
                .Where(a => a.P4NotIn_0_3_4())
                .Sum(s => s.Value);

            // The zero check uses the filtered sum, not the full total. For example, a chapter
            // whose only position of 500 fails P4NotIn_0_3_4() has a sum of 0 here, so its row is
            // skipped when hideIfZero is true.
            if (hideIfZero && remover_0_3_4_values == decimal.Zero)
            {
                return;
            }

            // Only ShowChapterColumn and ValueInGroup are set; ValueGeneral and RowType keep their
            // defaults, so DrawSummarUnderUnitSecondRow gets only the filtered sum.
            var args1 = new IncomeSummaryArgs();
            args1.ShowChapterColumn = showChapterColumn;
            args1.ValueInGroup = remover_0_3_4_values;

            var decimalStr1 = XmlHelper.ValueToDoublePrecision(remover_0_3_4_values);

            var row2XML = IncomehtmlHelper.DrawSummarUnderUnitSecondRow(args1);
            rowsList.Add(row2XML);
        }


        /// <summary>
        /// Draw summary for division and chapter
        /// </summary>
        /// <param name="showChapterColumn"></param>
        /// <param name="rowsList"></param>
        /// <param name="categoryGroup"></param>
        private void DrawParagrafColumnAndRowSummary(bool showChapterColumn, List<XElement> rowsList, IGrouping<string, BudgedPosition> categoryGroup)
        {

            // GroupBy already keyed the group by ParagraphP4 with ordinal string equality, so
            // every member passes this filter and the sum covers the whole group.
            var sumParagraphValues = categoryGroup
                                        .Where(z => z.ParagraphP4 == categoryGroup.Key)
                                        .Sum(z => z.Value);
            var paragraphValueString = XmlHelper.ValueToDoublePrecision(
                            sumParagraphValues
                                );

            // Takes ParagraphUnit from the group's first position only. GroupBy never yields an
            // empty group, so First does not throw, and the units of the other positions with the
            // same P4 are not read.
            var groupUnit = categoryGroup.Select(a => a.ParagraphUnit).First();

            // A missing unit stops the whole report with an Exception naming the paragraph code,
            // instead of drawing a row without a description.
            if (groupUnit.IsNull())
            {
                throw new Exception("Nie znaleziono opisu do paragrafu " + categoryGroup.Key);
            }

            // The row shows the P4 key as its symbol, not a symbol read from groupUnit.
            rowsList.Add(
                IncomehtmlHelper.UnitHtmlRow(
                        groupUnit,
                        categoryGroup.Key,
                        paragraphValueString,
                        showChapterColumn
                        )
                );
        }
        #endregion

        #region Wizard
        /// <summary>
        /// Wizard HTML preview: it works like GenerateHtmlReport but without the margin style and
        /// title. The method is virtual, so a subclass can replace it.
        /// </summary>
        public virtual object GetWizardHtmlReport(object options)
        {
            bool addTitle = false;
            IncomehtmlHelper = new IncomeGeneratorBase(new HtmlGeneratorCommonHelper());
            return GenerateHtmlReport(options, addTitle);
        }

        /// <summary>
        /// Returns the List&lt;XElement&gt; from GenerateReportVELVENEX typed as object. That
        /// method installs the XML helper and summary generator itself.
        /// </summary>
        public virtual object GetWizardVELVENEXReport(object options)
        {
            IncomehtmlHelper = new IncomeGeneratorBase(new XmlGeneratorCommonHelper());
            return GenerateReportVELVENEX(options);
        }

        #endregion

        #region Interface Members

        /// <summary>
        /// Returns false for every report this service produces.
        /// </summary>
        public bool IsLandscape()
        {
            return false;
        }

        #endregion
    }
}
