/*
 * Turns a list of positions and the form options into an InputExpenseDataModel. It first runs each
 * position's summary analysis, then settles whether the paragraph column is shown. It then builds
 * either one section per chosen task kind or a single section holding all positions, with
 * divisions and totals supplied by the IExpenseGroupingService. The options object is written to
 * here and passed on to the grouping service, so later steps see its final flags.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    public class PositionCalculatorExpenseService : IPositionCalculatorExpenseService
    {
        private IExpenseGroupingService groupingService;

        public PositionCalculatorExpenseService()
        {
            groupingService = new ExpenseGroupingService();
        }

        public PositionCalculatorExpenseService(IExpenseGroupingService groupingService)
        {
            this.groupingService = groupingService;
        }

        public InputExpenseDataModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions,
            IGenerateReportFormOptionsExpense reportOptions)
        {

            // The analysis runs once on every position before any grouping or filtering starts.
            foreach (BudgedPosition budgedPosition in positions)
            {
                budgedPosition.ExecuteSummaryAnnalize();
            }
            // The helper's answer overwrites the user's choice on the options object, and that
            // value later drives the column widths.
            reportOptions.ShowParagraphColumn = GALRIZO.BestiaPlugin.Service.ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, reportOptions.ShowParagraphColumn);

            // ShowParagraph copies the flag now, before grouping runs, so a later change the
            // grouping service makes to the options does not reach it.
            // MainBudgedExpensePartGenerator replaces this title afterwards.
            var model = new InputExpenseDataModel
            {
                ReportMainTitle = "Wydatki",
                ShowParagraph = reportOptions.ShowParagraphColumn
            };

            if (reportOptions.GroupByTaskKindAndParagraphGroupType)
            {
                // Sections follow the order of ChoosenTaskKind. A kind with no matching positions
                // still gets a section, built from an empty list.
                foreach (Enums.TaskKind task in reportOptions.ChoosenTaskKind)
                {
                    var positionsCollectionForTask = positions.Where(a => a.BudgedKind == task).ToList();

                    var taskSection = new ExpenseTaskKindSection
                    {
                        TaskName = task.GetDescription(),
                        ShowTaskName = true,
                        Divisions =
                            groupingService.GetGroupedDivisionsData(positionsCollectionForTask, reportOptions),
                        SectionSummary = groupingService.GetSectionSummary(positionsCollectionForTask)
                    };

                    model.Sections.Add(taskSection);
                }
            }
            else
            {
                var taskSection = new ExpenseTaskKindSection
                {
                    Divisions = groupingService.GetGroupedDivisionsData(positions, reportOptions),
                    SectionSummary = groupingService.GetSectionSummary(positions),
                    ShowTaskName = false
                };

                model.Sections.Add(taskSection);
            }

            return model;
        }
    }
}
