/*
 * Builds the assigned-tasks budget report as an XElement table, in HTML or VELVENEX form depending
 * on which generator is placed in htmlService before DrawReport runs. DrawReport checks that every
 * position has a division and a chapter, then takes the table skeleton from the generator and adds
 * a grand-total row. It then walks a BudgedUnitsTree, adding a bold row for each division and each
 * chapter. When the paragraph column is visible, it also adds one row per income position and then
 * one per expense position. All amounts come from two sum helpers that filter positions by
 * attachment type, one for income and one for expenses. Any exception is rethrown wrapped with the
 * symbol of the position, chapter or division being drawn.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.AssignedTaskReport;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.AssignedTaskReport
{
    public class ReportServiceTaskAssignedVariantII : IWizardReportServiceGenerator
    {
        /// <summary>
        /// DrawReport, DrawPositions and GetTableSummary all use this generator; it stays null
        /// until GetHtmlReport or GetReportVelvenexXml assigns it, so those private methods cannot
        /// run first.
        /// </summary>
        TaskAssignedGeneratorXMLBase htmlService;
        /// <summary>
        /// The empty list is replaced by the constructor argument, so the report always works on
        /// the caller's list.
        /// </summary>
        List<BudgedPosition> Positions = new List<BudgedPosition>();

        public ReportServiceTaskAssignedVariantII(List<BudgedPosition> positions)
        {
            Positions = positions;
        }
        public XElement GetHtmlReportWithTitle()
        {
            // Only the HTML path wraps the table in a titled container; the VELVENEX and wizard
            // paths return the bare table.
            return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(GetHtmlReport(), "Zadania zlecone");
        }
        private XElement GetHtmlReport()
        {
            // This is only a request; DrawReport may turn the paragraph column off through
            // IsParagraphColumnShouldBeVisible.
            var showParagraph = true;
            htmlService = new TaskAssignedGeneratorXmlHTMLImp();

            return DrawReport(Positions, showParagraph);
        }
        public XElement GetReportVelvenexXml()
        {
            htmlService = new TaskAssignedGeneratorXmlVELVENEXImp();
            var showParagraph = true;
            return DrawReport(Positions, showParagraph);
        }
        private void ValidatePositions(IEnumerable<BudgedPosition> positions)
        {
            // A single position without a division aborts the whole report before any row is
            // built. This check comes first so the chapter check below can read
            // pos.DivisionUnit.Symbol without it being null.
            if (positions.Where(a => a.DivisionUnit.IsNull()).Count() > 0)
            {
                throw new Exception("Podczas generowania raportu znaleziono pozycje niezawierające numerów działów. Numery działów są niezbędne do wykonania grupowania w tym raporcie.");
            }
            // Only the first position without a chapter is reported, named by its division symbol.
            var pos = positions.Where(a => a.ChapterUnit.IsNull()).FirstOrDefault();
            if (pos.IsNotNull())
            {
                var divisionSymbol = pos.DivisionUnit.Symbol;
                throw new Exception($"Podczas generowania raportu znaleziono pozycje niezawierające numerów rozdziałów. Numery rozdziałów są niezbędne do wykonania grupowania w tym raporcie. Sprawdź dział {divisionSymbol}");
            }
        }
        private XElement DrawReport(List<BudgedPosition> positions, bool showParagraph)
        {
            ValidatePositions(positions);
            // The returned flag decides both the column layout and whether per-position rows are
            // drawn, so it overrides the argument.
            showParagraph = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, showParagraph);
            var xmlTable = htmlService.GetTableStructure(showParagraph);
            // The grand-total row is added right after the skeleton, so it appears above all
            // division rows.
            var summary = GetTableSummary(positions, showParagraph);
            xmlTable.Add(summary);
            // Some positions may have a paragraph group but no paragraph unit. In that case the
            // header fragment whose text is exactly "§" is relabelled "§/Grupa". If no such
            // fragment exists, the header is left unchanged.
            if (positions.Where(x => x.ParagraphUnit.IsNull() && x.ParagraphOrGroup.IsNotNullOrEmpty()).Count() > 0)
            {
                var footnote = xmlTable.Descendants().Where(x => x.Name.LocalName == "fragment" && x.Value.IsNotNullOrEmpty() && x.Value.Equals("§")).FirstOrDefault();
                if (footnote.IsNotNull())
                    footnote.Value = "§/Grupa";
            }

            var budgetedUnitsTree = new BudgedUnitsTree(positions);
            if (budgetedUnitsTree.IsNotNull())
                foreach (var division in budgetedUnitsTree)
                {
                    try
                    {
                        // Division sums cover all of the division's positions. For example, income
                        // 100 plus expenses of 40 and 60 gives an income cell of 100 and an
                        // expense cell of 100.
                        var taskAssignedDivisionRow = new TaskReportRecordArguments
                        {
                            Division = division.Unit.Symbol,
                            Description = division.Unit.Text,
                            ExpenseValue = this.GetExpenseGroupSum(division.Positions),
                            IncomeValue = this.GetIncomeGroupSum(division.Positions),
                            ShowParagraph = showParagraph
                        };

                        taskAssignedDivisionRow.GroupFormat.CellTextAligment = CellTextAligment.Left;
                        taskAssignedDivisionRow.GroupFormat.IsBold = true;

                        var rowDivision = htmlService.AddRow(taskAssignedDivisionRow);
                        xmlTable.Add(rowDivision);

                        // Enumerating a division yields its chapters, and each chapter is itself a
                        // sequence of positions passed straight to the sum helpers.
                        foreach (var chapter in division)
                        {
                            try
                            {
                                // Chapter rows fill Chapter rather than Division, which places the
                                // symbol in a different column of the same row layout.
                                var taskAssignedChapterRow = new TaskReportRecordArguments
                                {
                                    Chapter = chapter.Unit.Symbol,
                                    Description = chapter.Unit.Text,
                                    ExpenseValue = this.GetExpenseGroupSum(chapter),
                                    IncomeValue = this.GetIncomeGroupSum(chapter),
                                };

                                taskAssignedChapterRow.GroupFormat.CellTextAligment = CellTextAligment.Left;
                                taskAssignedChapterRow.GroupFormat.IsBold = true;
                                taskAssignedChapterRow.ShowParagraph = showParagraph;

                                var rowChapter = htmlService.AddRow(taskAssignedChapterRow);
                                xmlTable.Add(rowChapter);

                                // Without the paragraph column, only division and chapter rows are
                                // drawn.
                                if (showParagraph)
                                {
                                    // Within a chapter, income rows always come before expense
                                    // rows, whatever the original order. Positions with any other
                                    // attachment type get no row of their own.
                                    var datainc = chapter.Where(x => (x.AttachmentType == AttachmentType.Dochody || x.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone));
                                    var dataexp = chapter.Where(x => (x.AttachmentType == AttachmentType.Wydatki || x.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone));

                                    if (datainc.Count() > 0)
                                    {
                                        DrawPositions(datainc, showParagraph, xmlTable);
                                    }

                                    if (dataexp.Count() > 0)
                                    {
                                        DrawPositions(dataexp, showParagraph, xmlTable);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // This message is wrapped again by the division catch below, so
                                // the exception chain names the division, the chapter and, from
                                // DrawPositions, the position.
                                throw new Exception($"Wystąpił wyjątek podczas generowania raportu 'Zadania zlecone' w rozdziale: {chapter.Unit.Symbol}", e);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception($"Wystąpił wyjątek podczas generowania raportu 'Zadania zlecone' w dziale: {division.Unit.Symbol}", e);
                    }
                }
            return xmlTable;
        }
        /// <summary>
        /// Each position becomes one row, summed on its own. Since a position has a single
        /// attachment type, one of its two cells is the formatted sum of nothing.
        /// </summary>
        private void DrawPositions(IEnumerable<BudgedPosition> positions, bool showParagraph, XElement xmlTable)
        {
            foreach (var position in positions)
            {
                try
                {
                    // A paragraph unit takes precedence over a paragraph group, and a position
                    // with neither produces no row.
                    if (position.ParagraphUnit.IsNotNull())
                    {
                        var taskAssignedParagraphRow = new TaskReportRecordArguments
                        {
                            Paragraph = position.ParagraphP4,
                            Description = position.ParagraphUnit.Text,
                            IncomeValue = this.GetIncomeGroupSum(new List<BudgedPosition> { position }),
                            ExpenseValue = this.GetExpenseGroupSum(new List<BudgedPosition> { position }),
                        };
                        taskAssignedParagraphRow.GroupFormat.CellTextAligment = CellTextAligment.Left;
                        taskAssignedParagraphRow.GroupFormat.IsBold = false;
                        taskAssignedParagraphRow.ShowParagraph = showParagraph;

                        var rowParagraph = htmlService.AddRow(taskAssignedParagraphRow);
                        xmlTable.Add(rowParagraph);

                    }
                    else if (position.ParagraphGroupUnit.IsNotNull())
                    {
                        // The description is the group's classification text, replaced by the task
                        // name when one is present.
                        var BudgetClassificationItem = position.ParagraphGroupUnit.GetClassificationUnitItem();
                        if (position.TaskName.IsNotNullOrEmpty())
                            BudgetClassificationItem.Text = position.TaskName;

                        var taskAssignedParagraphRow = new TaskReportRecordArguments
                        {
                            Paragraph = position.Group,
                            Description = BudgetClassificationItem.Text,
                            IncomeValue = this.GetIncomeGroupSum(new List<BudgedPosition> { position }),
                            ExpenseValue = this.GetExpenseGroupSum(new List<BudgedPosition> { position })
                        };
                        taskAssignedParagraphRow.GroupFormat.CellTextAligment = CellTextAligment.Left;
                        taskAssignedParagraphRow.GroupFormat.IsBold = false;
                        taskAssignedParagraphRow.ShowParagraph = showParagraph;

                        var rowParagraph = htmlService.AddRow(taskAssignedParagraphRow);
                        xmlTable.Add(rowParagraph);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception($"Wystąpił wyjątek podczas generowania raportu 'Zadania zlecone' w pozycji: {position.ParagraphOrGroup}", e);
                }
            }
        }

        /// <summary>
        /// Sums Value over the two expense attachment types and formats the result with
        /// ValueToDoublePrecision; an empty or non-matching input sums to zero.
        /// </summary>
        private string GetExpenseGroupSum(IEnumerable<BudgedPosition> positions)
        {
            var sum = positions.Where(pos => pos.AttachmentType == AttachmentType.Wydatki || pos.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone).Sum(pos => pos.Value);
            return sum.ValueToDoublePrecision();
        }

        /// <summary>
        /// Mirrors GetExpenseGroupSum with the two income attachment types.
        /// </summary>
        private string GetIncomeGroupSum(IEnumerable<BudgedPosition> positions)
        {
            var sum = positions.Where(pos => pos.AttachmentType == AttachmentType.Dochody || pos.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone).Sum(pos => pos.Value);
            return sum.ValueToDoublePrecision();
        }

        /// <summary>
        /// The summary row has no division, chapter or paragraph symbol. Its label is fixed and it
        /// sums every position passed to DrawReport.
        /// </summary>
        private XElement GetTableSummary(List<BudgedPosition> positions, bool showParagraph)
        {
            var summayRow = new TaskReportRecordArguments
            {
                Description = "Ogółem",
                ExpenseValue = this.GetExpenseGroupSum(positions),
                IncomeValue = this.GetIncomeGroupSum(positions),
            };
            summayRow.GroupFormat.IsBold = true;
            summayRow.ShowParagraph = showParagraph;
            return htmlService.AddRow(summayRow);
        }
        #region IWizardReportServiceGenerator
        /// <summary>
        /// The options argument is ignored, and the HTML result has no title container.
        /// </summary>
        public object GetWizardHtmlReport(object options)
        {
            return GetHtmlReport();
        }
        public object GetWizardVELVENEXReport(object options)
        {
            return GetReportVelvenexXml();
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
