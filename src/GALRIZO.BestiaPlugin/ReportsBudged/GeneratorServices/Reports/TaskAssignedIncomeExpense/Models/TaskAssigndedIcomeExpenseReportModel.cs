/*
 * Holds the rows and totals that TaskAssignedIncomeExpensePositionCalculator produces for the
 * assigned-task income and expense report.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models
{
    public class TaskAssigndedIcomeExpenseReportModel
    {
        public List<TaskAssigndedIcomeExpenseReportRecordArguments> ReportRows { get; set; }

        public string ReportMainTitle { get; set; }
        /// <summary>
        /// ShowParagraph, IncomeSum and ExpenseSum have internal setters, so only code in this
        /// assembly can set them; the calculator fills them when it creates the model.
        /// </summary>
        public bool ShowParagraph { get; internal set; }
        public decimal IncomeSum { get; internal set; }
        public decimal ExpenseSum { get; internal set; }

        public TaskAssigndedIcomeExpenseReportModel()
        {
            ReportRows = new List<TaskAssigndedIcomeExpenseReportRecordArguments>();
        }

    }

    public class TaskAssigndedIcomeExpenseReportRecordArguments
    {
        public ReportRecordTypeTaskAssignded ReportRecordType { get; set; }
        public string Description { get; set; }
        public string DivisionSymbol { get; set; }
        public string ChapterSymbol { get; set; }
        public string ParagraphSymbol { get; set; }
        public decimal IncomeValue { get; set; }
        public decimal ExpenseValue { get; set; }

        /// <summary>
        /// Symbols and description start empty rather than null, because each row type fills only
        /// its own symbol; a division row, for example, leaves the chapter and paragraph symbols
        /// empty.
        /// </summary>
        public TaskAssigndedIcomeExpenseReportRecordArguments()
        {
            DivisionSymbol = string.Empty;
            ChapterSymbol = string.Empty;
            ParagraphSymbol = string.Empty;
            Description = string.Empty;
        }
    }

}
