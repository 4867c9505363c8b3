/*
 * Declares a single contract. A list of BudgedPosition values and the expense report options go
 * in, and one InputExpenseDataModel comes out.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    /// <summary>
    /// Calculates the expense section model from the budget positions and the report options.
    /// </summary>
    public interface IPositionCalculatorExpenseService
    {
        /// <summary>
        /// Takes the whole positions list in one call. The options parameter is the same expense
        /// form options interface that the expense Excel service's BuildReport receives.
        /// </summary>
        InputExpenseDataModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions, Forms.IGenerateReportFormOptionsExpense reportOptions);
    }
}
