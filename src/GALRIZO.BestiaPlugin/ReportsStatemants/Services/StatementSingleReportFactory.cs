/*
 * Picks the HTML generator for a single statement report from its report mode. Callers pass either
 * the argument object or its three values, and both reach the same switch, which builds a new
 * controller on each call. Only some controllers take the report options or the paragraph group
 * mapping. The others ignore those arguments, so for those modes the arguments may be null.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CapitalExpenditure;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpenseCommisioned;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.Grants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeCommissioned;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{

    /// <summary>
    /// Bundles the inputs of GetGenerator so they can be passed as one object.
    /// </summary>
    public class StatementSingleReportGeneratorArgs
    {
        public StatementReportSingleMode reportType { get; set; }

        public StOptionsCollection reportOptions { get; set; }

        public List<ParagrafGroupMappingItem> paragraphGroupOptions { get; set; }
    }

    public static class StatementSingleReportFactory
    {
        /// <summary>
        /// Unpacks the properties and calls the overload below; a null argument object throws
        /// NullReferenceException.
        /// </summary>
        public static IStatementHtmlGenerator GetGenerator(StatementSingleReportGeneratorArgs generatorArguments)
        {
            return GetGenerator(generatorArguments.reportType, generatorArguments.reportOptions, generatorArguments.paragraphGroupOptions);

        }

        public static IStatementHtmlGenerator GetGenerator(StatementReportSingleMode reportType, StOptionsCollection reportOptions, List<ParagrafGroupMappingItem> paragraphGroupOptions)
        {
            switch (reportType)
            {
                case StatementReportSingleMode.ExpenditariesAndRevenue:
                    return new ReportRevenueAndExpenditariesController();
                // Only CapitalExpenditures and AlcolohPrograme receive reportOptions.
                case StatementReportSingleMode.CapitalExpenditures:
                    return new ReportCapitalExpendituriesController(reportOptions);
                case StatementReportSingleMode.Grants:
                    return new ReportGrantsController();
                case StatementReportSingleMode.IncomeCommissioned:
                    return new ReportIncomeCommisionedController();
                case StatementReportSingleMode.ExpenseCommissioned:
                    return new ReportExpenseCommisionedController();
                case StatementReportSingleMode.BudgedState:
                    return new RaportControllerBudgedState();
                case StatementReportSingleMode.AlcolohPrograme:
                    return new AlcoholStatementController(reportOptions);
                case StatementReportSingleMode.Income:
                    return new IncomeReportController();
                case StatementReportSingleMode.Expense:
                    return new ExpenseReportController();
                // ExpenseV2 is the only mode given the paragraph group mapping, while Expense
                // builds its controller with no arguments.
                case StatementReportSingleMode.ExpenseV2:
                    return new ExpenseAdvancedReportController(paragraphGroupOptions);
                // Any mode without a case, including enum values added later, throws a plain
                // Exception whose message carries the mode's description, so each new mode needs a
                // case here.
                default:
                    throw new Exception("Brak jeszcze obsługi raportu typu: " + reportType.GetDescription());
            }
        }
    }
}
