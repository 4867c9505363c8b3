/*
 * Builds the summary for paragraph 0480 from a list of budget positions. Each position's summary
 * analysis runs first, before any totals are read. Income comes from positions of type Dochody:
 * their values are summed, and the description and symbols are taken from the first one. Expense
 * totals for the general, current and asset values come from positions of type Wydatki.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol
{
    public class AlcoholParagraph480Calulator : IAlcoholParagraph480Calulator
    {
        public AlcoholParagraph480SummaryModel PrepareParagraf480DataSummary(List<BudgedPosition> positions)
        {
            // Every position is analysed before filtering, so income and expense positions both go
            // through it.
            foreach (var pos in positions)
            {
                pos.ExecuteSummaryAnnalize();
            }

            var ret = new AlcoholParagraph480SummaryModel();

            // The query is deferred, so Sum and FirstOrDefault each re-run the filter over the
            // list.
            var incomePositions = positions.Where(pos => pos.AttachmentType == AttachmentType.Dochody);

            var generaltIncome = incomePositions.Sum(posv => posv.Value);

            var incomephead = incomePositions.FirstOrDefault();
            // With no income positions, IncomeGeneral is never assigned, and a fixed description,
            // paragraph, division and chapter symbol are used instead.
            if (incomephead != null)
            {
                ret.Description = incomephead.ParagraphUnit.Text;
                ret.ParagraphSymbol = incomephead.ParagraphP4;
                ret.IncomeGeneral = generaltIncome;
                ret.ChapterSymbol = incomephead.ChapterUnit.Symbol;
                ret.DivisionSymbol = incomephead.DivisionUnit.Symbol;
            }
            else
            {
                ret.Description = "Wpływy z opłat za zezwolenia na sprzedaż napojów alkoholowych";
                ret.ParagraphSymbol = "0480";
                ret.DivisionSymbol = "851";
                ret.ChapterSymbol = "85154";
            }

            var expensePositionsOnly = positions.Where(pos => pos.AttachmentType == AttachmentType.Wydatki);

            // Each Sum re-runs the filter, so the expense positions are enumerated three times;
            // over an empty filter every total is zero.
            ret.ExpenseGeneral = expensePositionsOnly.Sum(pos => pos.Value);
            ret.ExpenseCurrent = expensePositionsOnly.Sum(c => c.ExpenseRecordSummary.GeneralCurrent);
            ret.ExpnseAssets = expensePositionsOnly.Sum(c => c.ExpenseRecordSummary.GeneralAssets);
            return ret;
        }
    }
}
