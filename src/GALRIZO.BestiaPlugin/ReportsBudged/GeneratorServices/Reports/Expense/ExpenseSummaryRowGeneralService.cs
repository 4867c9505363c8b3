/*
 * Builds the "Ogółem" (overall) summary for an expense section. A new ExpenseRowColumnSummary is
 * recalculated over all the given positions, and its current, assets and overall totals are copied
 * into a new ExpenseSectionSummary.
 */
#region Using

using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service.LegalActXml;
using System.Collections.Generic;
using System.Linq;

#endregion Using

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    /// <summary>
    /// klasa odpowiedzialna za generowanie danych ledzących do wypelnoenia zestawienia wpisowego na podstawie informacji zasilających.
    /// dotyczy sekcji ogolem
    /// </summary>
    public class ExpenseSummaryRowGeneralService
    {
        public ExpenseSectionSummary GetSectionSummary(List<BudgedPosition> positions)
        {
            var sectionSummary = new ExpenseSectionSummary();
            var summaryForTheSectiom = new ExpenseRowColumnSummary();
                
            // The whole list is passed unfiltered, so the totals cover every position. The three
            // totals are read only after this recalculation has run.
            summaryForTheSectiom.RecalculateRecordSummary(positions.AsEnumerable());
            sectionSummary.Description = "Ogółem";
            sectionSummary.GetCurrentSum = summaryForTheSectiom.GeneralCurrent;
            sectionSummary.GetAssetsSum = summaryForTheSectiom.GeneralAssets;
            sectionSummary.GeneralSum = summaryForTheSectiom.GeneralValue;
            return sectionSummary;
        }
    }
}
