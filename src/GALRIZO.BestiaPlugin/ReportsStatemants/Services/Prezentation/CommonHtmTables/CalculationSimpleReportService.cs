/*
 * Turns a flat list of statement positions into a three-level report model. Positions are grouped
 * by division, then by chapter within each division, then by paragraph within each chapter. Each
 * level gets plan and execution sums from the injected summary calculator and an execution
 * percentage. Paragraph rows go both into their chapter and into one flat list, and the grand
 * totals are summed from that flat list after the loop.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables
{
    public class CalculationSimpleReportService
    {
        /// <summary>
        /// The constructor creates the percentage calculator, but the caller supplies the summary
        /// calculator, so how plan and execution are summed depends on that implementation.
        /// </summary>
        DecimalPercentageCalculatorService percentageCalculator; ISumaryPlanExpenseCalculatorService summaryCalculator;
        public CalculationSimpleReportService(ISumaryPlanExpenseCalculatorService summaryPositionCalculator)
        {
            percentageCalculator = new DecimalPercentageCalculatorService();
            this.summaryCalculator = summaryPositionCalculator;
        }
        /// <summary>
        /// Groups keep the order in which their first position appears in the input, so nothing is
        /// sorted here; the table generator sorts the rows later. An empty list yields a model with
        /// no rows and zero plan and execution totals.
        /// </summary>
        public SimpleReportViewModel GetReportModels(List<StatementPosition> filteredPositions)
        {
            SimpleReportViewModel result = new SimpleReportViewModel();


            var divisionList = filteredPositions.GroupBy(a => a.Division);

            foreach (var divisionSet in divisionList)
            {

                // A group produced by GroupBy is never empty, so First cannot fail here; the
                // division text is read from that first position.
                var anyDivisionPosition = divisionSet.First();
                var song = divisionSet.ToList();
                SimpleReporDivisionRowItem division = new SimpleReporDivisionRowItem();
                division.Division = anyDivisionPosition.Division;
                division.DivisionText = anyDivisionPosition.DivisionUnit.Text;

                division.PlanValue = summaryCalculator.GetPlanSum(song);
                division.ExecutionValue = summaryCalculator.GetExecutionSum(song);
                division.ExecutionPercent = percentageCalculator.CalculatePercent(division.ExecutionValue, division.PlanValue);

                result.Divisions.Add(division);

                var chapterList = divisionSet.GroupBy(c => c.Chapter);

                foreach (var chapterSet in chapterList)
                {
                    var anyChapterPosition = chapterSet.First();
                    var chapterPositionList = chapterSet.ToList();

                    SimpleReporChapterRowItem chapter = new SimpleReporChapterRowItem();
                    chapter.Chapter = anyChapterPosition.Chapter;
                    chapter.Division = anyChapterPosition.Division;
                    // A missing chapter unit is replaced by a fixed incomplete-data message. The
                    // table generator searches for this exact text to colour it red in Word
                    // output, so both strings must stay identical.
                    chapter.ChapterText = __Extensions.IsNotNull(anyChapterPosition.ChapterUnit)
                        ? anyChapterPosition.ChapterUnit.Text
                        : "Niekompletne dane! Ponownie wygeneruj plik z programu Bestia i zaimportuj do dodatku.";

                    chapter.PlanValue = summaryCalculator.GetPlanSum(chapterPositionList);
                    chapter.ExecutionValue = summaryCalculator.GetExecutionSum(chapterPositionList);

                    chapter.ExecutionPercent = percentageCalculator.CalculatePercent(chapter.ExecutionValue, chapter.PlanValue);
                    division.Chapters.Add(chapter);

                    foreach (var paragraphSet in chapterSet.GroupBy(p => p.ParagraphP4))
                    {
                        var paragraphPositionList = paragraphSet.ToList();
                        var paragraphPosition = paragraphSet.First();

                        SimpleRowItemModel paragraph = new SimpleRowItemModel();
                        paragraph.Chapter = paragraphPosition.Chapter;
                        paragraph.Division = paragraphPosition.Division;
                        paragraph.Paragraph = paragraphPosition.ParagraphP4;
                        paragraph.Name = paragraphPosition.ParagraphUnit.Text;

                        paragraph.PlanValue = summaryCalculator.GetPlanSum(paragraphPositionList);
                        paragraph.ExecutionValue = summaryCalculator.GetExecutionSum(paragraphPositionList);
                        // The paragraph is added to its chapter here and to the flat ReportRows
                        // list below. That flat list feeds both the flat table layout and the
                        // totals.
                        chapter.Paragraphs.Add(paragraph);

                        paragraph.ExecutionPercent = percentageCalculator.CalculatePercent(paragraph.ExecutionValue, paragraph.PlanValue);
                        result.ReportRows.Add(paragraph);

                      

                    }
                }
            }

            // Totals come from paragraph rows, not divisions: two paragraphs with plan 100 and 50
            // and execution 80 and 20 give plan 150 and execution 100. The percentage is then
            // taken from those totals rather than averaged over rows.
            result.ReportSummary.ExecutionValueW = result.ReportRows.Sum(a => a.ExecutionValue);
            result.ReportSummary.PlanValueP = result.ReportRows.Sum(a => a.PlanValue);
            result.ReportSummary.ExecutionPercent = percentageCalculator.CalculatePercent(result.ReportSummary.ExecutionValueW, result.ReportSummary.PlanValueP);



            return result;

        }
    }
    }
