/*
 * Holds one summary line of budget figures: the chapter, division and paragraph symbols, a
 * description, one income amount and three expense amounts as decimals.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    public class AlcoholParagraph480SummaryModel
    {
        public string ChapterSymbol { get; set; }

        public string DivisionSymbol { get; set; }

        public string ParagraphSymbol { get; set; }

        public string Description { get; set; }

        public decimal IncomeGeneral { get; set; }

        public decimal ExpenseGeneral { get; set; }

        public decimal ExpenseCurrent { get; set; }

        public decimal ExpnseAssets { get; set; }
    }
}
