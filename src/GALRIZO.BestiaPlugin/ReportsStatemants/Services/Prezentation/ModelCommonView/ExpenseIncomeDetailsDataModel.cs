/*
 * Holds the data for an income and expense details report: a division, chapter and paragraph tree,
 * a flat list of paragraph rows, and summary plan, execution and percentage values. Every row
 * level shares one base class that carries the codes, names, currency values and percentages. Each
 * level overrides GetText to return its own name field. All lists and value objects are created
 * with the instance, so a getter returns null only after null is assigned through a setter.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView
{
    public class ExpenseIncomeDetailsDataModel
    {
        private List<ExpenseIncomeParagraphRowItem> reportItems = new List<ExpenseIncomeParagraphRowItem>();
        private RowCurrencyValues summaryValues = new RowCurrencyValues();
        private RowCurrencyValues summaryValuesExecution = new RowCurrencyValues();
        private List<ExpenseIncomeDivisionRowItem> divisions = new List<ExpenseIncomeDivisionRowItem>();
        private RowPercantageValues summaryPercentage = new RowPercantageValues();

        /// <summary>
        /// Setters replace the whole list. The division tree and ReportItems are separate lists, so
        /// keeping them in step is up to whoever fills the model.
        /// </summary>
        public List<ExpenseIncomeDivisionRowItem> Divisions
        {
            get { return divisions; }
            set { divisions = value; }
        }
        public List<ExpenseIncomeParagraphRowItem> ReportItems
        {
            get { return reportItems; }
            set { reportItems = value; }
        }


        public RowCurrencyValues SummaryValuesPlan
        {
            get { return summaryValues; }
            set { summaryValues = value; }
        }


        public RowCurrencyValues SummaryValuesExecution
        {
            get { return summaryValuesExecution; }
            set { summaryValuesExecution = value; }
        }


        public RowPercantageValues SummaryPercentage
        {
            get { return summaryPercentage; }
            set { summaryPercentage = value; }
        }
    }

    /// <summary>
    /// Paragraph rows show ParagraphName rather than a separate text field.
    /// </summary>
    public class ExpenseIncomeParagraphRowItem : ExpenseIncomeRowItemModelBase
    {
        public override string GetText
        {
            get
            {
                return ParagraphName;
            }
        }
    }

    public class ExpenseIncomeChapterRowItem : ExpenseIncomeRowItemModelBase
    {
        private List<ExpenseIncomeParagraphRowItem> paragraphs = new List<ExpenseIncomeParagraphRowItem>();

        public List<ExpenseIncomeParagraphRowItem> Paragraphs
        {
            get { return paragraphs; }
            set { paragraphs = value; }
        }

        public override string GetText
        {
            get
            {
                return ChapterText;
            }
        }
    }

    public class ExpenseIncomeDivisionRowItem : ExpenseIncomeRowItemModelBase
    {
        private List<ExpenseIncomeChapterRowItem> chapters = new List<ExpenseIncomeChapterRowItem>();

        public List<ExpenseIncomeChapterRowItem> Chapters
        {
            get { return chapters; }
            set { chapters = value; }
        }

        public override string GetText
        {
            get
            {
                return DivisionText;
            }
        }
    }

    public class ExpenseIncomeRowItemModelBase : IExpenseIncomeRowItemModel
    {
        private RowCurrencyValues planValues = new RowCurrencyValues();
        private RowCurrencyValues executionValues = new RowCurrencyValues();
        private RowPercantageValues executionGeneralPercentagValues = new RowPercantageValues();

        /// <summary>
        /// The property is virtual with a setter, but the three derived rows override only the
        /// getter. On them, a value set through GetText is stored but never returned, because their
        /// text comes from ParagraphName, ChapterText or DivisionText.
        /// </summary>
        public virtual string GetText { get; set; }

        public string LP { get; set; }

        public string Division { get; set; }

        public string Chapter { get; set; }

        public string Paragraph { get; set; }

        public string ParagraphName { get; set; }

        public RowCurrencyValues PlanValues
        {
            get { return planValues; }
            set { planValues = value; }
        }

        public RowCurrencyValues ExecutionValues
        {
            get { return executionValues; }
            set { executionValues = value; }
        }

        public RowPercantageValues GeneralPerentage
        {
            get { return executionGeneralPercentagValues; }
            set { executionGeneralPercentagValues = value; }
        }

        public string ChapterText { get; set; }
        public string DivisionText { get; set; }
    }




    /// <summary>
    /// Currency is not stored but computed on each read as General minus Assets. For example,
    /// General 1000 and Assets 300 give 700, and Assets above General gives a negative value.
    /// </summary>
    public class RowCurrencyValues
    {

        public decimal General { get; set; }
        public decimal Currency
        {
            get
            {
                return this.General - this.Assets;
            }
        }
        public decimal Assets { get; set; }

      
    }

    /// <summary>
    /// Unlike the currency values, all three percentages are stored independently; nothing here
    /// derives one from another.
    /// </summary>
    public class RowPercantageValues
    {
        public decimal General { get; set; }
        public decimal Currency { get; set; }
        public decimal Assets { get; set; }
    }
}
