/*
 * Turns budget positions into the one-section model used by the alcohol report. It decides whether
 * the § column is visible and writes that into both the options and the model, and it forces
 * vertical format in the options. It builds the paragraph 480 summary from all positions and
 * groups only expense positions into divisions. The options object is changed in place, so the
 * caller sees these values afterwards.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol
{
    public class PositionCalulatorAlcoholService
    {
        IExpenseGroupingService _groupingServie;
        IAlcoholParagraph480Calulator _pargraph480Calculator;
        public PositionCalulatorAlcoholService()
        {
            _groupingServie = new ExpenseGroupingService();
            _pargraph480Calculator = new AlcoholParagraph480Calulator();
        }

        public InputExpenseDataModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions, BestiaPlugin.Forms.IGenerateReportFormOptionsExpense reportOptions)
        {
            InputExpenseDataModel reportDataSource =
                new InputExpenseDataModel();
            // MainBudgedAlcoholPartGenerator replaces this title with part.OptionalTitle.
            reportDataSource.ReportMainTitle = "Program profilaktyki."; // specificlly for alcohol report
            // Set before grouping, which receives the same options object.
            reportOptions.ReportFormatVertical = true;
            reportOptions.ShowParagraphColumn = reportDataSource.ShowParagraph = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, reportOptions.ShowParagraphColumn);

            ExpenseTaskKindSection section = new ExpenseTaskKindSection();
            // Built from the full position list, unlike the divisions below.
            section.AlcoholParagraph480SummaryModel = _pargraph480Calculator.PrepareParagraf480DataSummary(positions);

            // Only positions with AttachmentType.Wydatki are grouped into divisions.
            var currentSectionPositions = positions.Where(p => p.AttachmentType == Enums.AttachmentType.Wydatki).ToList();

            section.Divisions = _groupingServie.GetGroupedDivisionsData(currentSectionPositions, reportOptions);
            section.ShowTaskName = false;

            reportDataSource.Sections.Add(section);

            return reportDataSource;
        }

    }
}
