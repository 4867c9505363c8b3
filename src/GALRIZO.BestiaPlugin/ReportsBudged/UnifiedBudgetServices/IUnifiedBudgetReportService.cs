/*
 * Declares the unified budget reporting contracts: fixed label texts, Excel report builders for
 * gainings and expenses tables, a wizard-driven report service, and a service that merges a source
 * planning document with an amending one. The builders take table data, metric, attachment number,
 * file name and options and return a string.
 */
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Forms.Budged;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices;
using GALRIZO.BestiaPlugin.Service;
using System;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices
{
    public static class ReportLabels
    {
        /// <summary>
        /// The labels are const, so their text is copied into each assembly that uses them at
        /// compile time.
        /// </summary>
        public const string SUMMARY = "Ogółem:";


        public const string ESTATE_SUMMARY = "majątkowe razem:";


        public const string CURRENT_SUMMARY = "bieżące razem:";
        public const string PLAN_BEFORE = "Plan przed zmianą";
        public const string PLAN_MINUS = "Zmniejszenie";
        public const string PLAN_PLUS = "Zwiększenie";
        /// <summary>
        /// The label text names columns 5, 6 and 7, so it stays accurate only while the plan
        /// columns keep those positions.
        /// </summary>
        public const string PLAN_AFTER = "Plan po zmianach (5 + 6 + 7)";
    }


    /// <summary>
    /// Extends IDisposable, so the caller owns the instance and should dispose it, for example with
    /// a using block; the expenses counterpart below does not.
    /// </summary>
    public interface IGainingsExcelReportService : IDisposable
    {
        string Title { get; }

        string BuildReport(GainingsTable data,
            MetricCreatorFormResponse metric,
            int attachmentNumber,
            string attachmentFileName,IGenerateRaportFormOptonsIncome options);
    }

    public interface IExpensesExcelReportService
    {
        string Title { get; }

        string BuildReport(ExpensesTable data,
            MetricCreatorFormResponse metric,
            int attachmentNumber,
            string attachmentFileName,IGenerateReportFormOptionsExpense options);
    }
    public interface IUnifiedBudgetReportService
    {
        IParagraphGroupService ParagraphIcomeGroupService { get; }


        void Execute(ActionCreateUnifiedBudgetFromScratchWizardFormResult result,MetricCreatorFormResponse metric,string zipxFilePath);

        ActionCreateUnifiedBudgetFromScratchWizardFormResult WizardResult { get; }
    }

    public interface IUnifiedBudgetService : IDisposable
    {
        PlanningDocument SourceDocument { get; }

        PlanningDocument AmendingDocument { get; }

        /// <summary>
        /// Takes two file paths; the overload below takes already loaded planning documents.
        /// </summary>
        PlanningDocument UnifyBudget(string sourceDocumentPath, string amendingDocumentPath);

        PlanningDocument UnifyBudget(PlanningDocument sourceDocument, PlanningDocument amendingDocument);

        /// <summary>
        /// The default argument Last is compiled into each call site, so changing it here affects
        /// callers only after they are rebuilt.
        /// </summary>
        void CreateUnifySummaryAttachments(ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType = ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last);
    }
}
