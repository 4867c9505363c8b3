/*
 * Selects the budget positions that feed the alcohol report. Expense positions whose chapter
 * symbol is either of the two chapter constants come first. They are followed by income positions
 * with paragraph symbol 048 that also carry a chapter symbol. Each group keeps its input order.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFilters
{
    using System.Collections.Generic;
    using System.Linq;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Model;

    public class AlcoholReportSoruceFilters
    {
        public const string chapterNumber85153 = "85153";

        public const string chapterNumber85154 = "85154";

        public const string incomeParagrap_048 = "048";
        public const string incomeParagrap_048_With4Numbner = "0480";

        public List<BudgedPosition> GetAlcoholSource(List<BudgedPosition> positions)
        {
            var queryAlcoholAtrachmentExpense = from pos in positions
                                                where pos.AttachmentType == AttachmentType.Wydatki && (pos.SymbolRodzal == AlcoholReportSoruceFilters.chapterNumber85153 || pos.SymbolRodzal == AlcoholReportSoruceFilters.chapterNumber85154)
                                                select pos;

            var queryAlcoholIncome = from pos in positions
                                     where pos.AttachmentType == AttachmentType.Dochody && pos.SymbolParagraph == AlcoholReportSoruceFilters.incomeParagrap_048 && !string.IsNullOrEmpty(pos.SymbolRodzal)
                                     select pos;

            List<BudgedPosition> positionSoruceBySortedLogicOrder = new List<BudgedPosition>();
            // Expenses are added before incomes so callers receive them first. No position can
            // land in both groups, because a position has a single attachment type.
            positionSoruceBySortedLogicOrder.AddRange(queryAlcoholAtrachmentExpense);

            positionSoruceBySortedLogicOrder.AddRange(queryAlcoholIncome);

            return positionSoruceBySortedLogicOrder;
        }
    }
}
