/*
 * Defines the row items of the expense report tree: divisions hold chapters, chapters hold
 * paragraphs, and chapters and paragraphs can each carry a capital expense task list. Each level
 * returns its own Symbol from the matching Get…Symbol override and an empty string from the other
 * two, so code that fills symbol columns can query any item the same way. ChapterVerticalRows
 * describes one chapter row in the vertical layout. ExpenseRowColumnSummary adds column
 * descriptions to the shared column sums.
 */
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    public abstract class ExpenseItemData
    {
        public string Symbol { get; set; }

        public string DisplayName { get; set; }

        public ExpenseRowColumnSummary ColumnSummary { get; set; }

        /// <summary>
        /// The three sum shortcuts read the summary's totals and fall back to 0 when ColumnSummary
        /// is null, so an item built without a summary still renders as zero.
        /// </summary>
        public decimal GetGeneralSum => ColumnSummary?.GeneralValue ?? 0m;
        public decimal GetCurrentSum => ColumnSummary?.GeneralCurrent ?? 0m;
        public decimal GetExpenseAssetsSum => ColumnSummary?.GeneralAssets ?? 0m;

        public decimal AlcoholIncome { get; set; }

        public virtual string GetChapterSymbol()
        {
            return string.Empty;
        }

        public virtual string GetDivisionSymbol()
        {
            return string.Empty;
        }

        public virtual string GetParagraphSymbol()
        {
            return string.Empty;
        }
    }

    public class ChapterVerticalRows
    {
        /// <summary>
        /// Symbol defaults to an empty string, so a row without a symbol prints blank instead of
        /// null.
        /// </summary>
        public ChapterVerticalRows()
        {
            Symbol = string.Empty;
        }

        public bool IsParagraph { get; set; }
        public VExpenseColumn ColumnType { get; set; }
        public string Symbol { get; set; }
        public string DisplayName { get; set; }
        public decimal GeneralValue { get; set; }
        public decimal GeneralCurrent { get; set; }
        public decimal GeneralAssets { get; set; }
    }

    public class DivisionExpenseData : ExpenseItemData
    {
        public List<ChapterExpenseData> Chapters { get; set; }

        public DivisionExpenseData()
        {
            Chapters = new List<ChapterExpenseData>();
        }

        public override string GetDivisionSymbol()
        {
            return Symbol;
        }
    }

    public class ChapterExpenseData : ExpenseItemData
    {
        public ChapterExpenseData()
        {
            Paragraphs = new List<ParagraphExpenseData>();
            ChapterVerticalRows = new List<ChapterVerticalRows>();
        }
        public List<ParagraphExpenseData> Paragraphs { get; set; }
        public List<ChapterVerticalRows> ChapterVerticalRows { get; set; }

        /// <summary>
        /// The setter is internal, so only code in this assembly, such as the grouping service,
        /// fills the list; it stays null until then.
        /// </summary>
        public List<ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models.CapitalExpanditureTaskData> CapitalExpenseTasks { get; internal set; }

        public override string GetChapterSymbol()
        {
            return Symbol;
        }
    }

    public class ParagraphExpenseData : ExpenseItemData
    {
        /// <summary>
        /// InputExpenseDataModel.GetBudgetYear reads this value from the first paragraph to decide
        /// the report's year.
        /// </summary>
        public int BudgetYear { get; set; }
        public List<ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models.CapitalExpanditureTaskData> CapitalExpenseTasks { get; internal set; }


        public override string GetParagraphSymbol()
        {
            return Symbol;
        }
    }

    public class ExpenseRowColumnSummary : ExpenseUnitColumnSum
    {
        /// <summary>
        /// The number is cast directly to VExpenseColumn, so columnId must be the enum's integer
        /// value for the wanted column.
        /// </summary>
        public string GetDescriptionForColumn(int columnId) => ((VExpenseColumn)columnId).GetDescription();
    }
}
