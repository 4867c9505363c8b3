/*
 * Declares the revenue-and-expenditure counterpart of the expense calculator. It takes the same
 * positions list but different options, and it returns a RevenueModel.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Calculator
{
    /// <summary>
    /// Calculates the revenue-and-expenditure model from the positions and the report options.
    /// </summary>
    public interface IPositionCalculatorRevenueAndExpenditiaresService
    {
        /// <summary>
        /// Has the same name as the expense calculator's method. Because the option parameter types
        /// differ, one class can implement both interfaces as ordinary overloads.
        /// </summary>
        RevenueModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions, IGenerateReportFormOptionsRevenueAndExpenditaries reportOptions);
    }
}
