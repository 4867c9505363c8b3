/*
 * Builds the one-section model for an investment expense report, using
 * CapitalExpenseGroupingService for both the division breakdown and the section summary. Unlike
 * the alcohol calculator, it passes every position through unfiltered and adds no paragraph 480
 * summary. It stores § visibility only in the model, leaving reportOptions.ShowParagraphColumn
 * unchanged.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol
{
    public class PositionCalulatorExpenceCapitalService
    {
        IExpenseGroupingService _groupingServie;

        public PositionCalulatorExpenceCapitalService()
        {
            _groupingServie = new CapitalExpenseGroupingService();
        }

        public InputExpenseDataModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions, IGenerateReportFormOptionsExpense reportOptions)
        {
            InputExpenseDataModel reportDataSource =
                  new InputExpenseDataModel()
                  {
                      ReportMainTitle = "Wydatki inwestycyjne.",
                      ShowParagraph = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, reportOptions.ShowParagraphColumn)
                  };
            // Runs after ShowParagraph is computed and before grouping, so the grouping service
            // sees vertical format.
            reportOptions.ReportFormatVertical = true;

            ExpenseTaskKindSection section = new ExpenseTaskKindSection()
            {
                Divisions = _groupingServie.GetGroupedDivisionsData(positions, reportOptions),
                SectionSummary = _groupingServie.GetSectionSummary(positions),
                ShowTaskName = false
            };
            reportDataSource.Sections.Add(section);

            return reportDataSource;
        }
    }
}
