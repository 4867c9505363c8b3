/*
 * Builds the five summary rows of the first general table in fixed order: "Dochody", "Wydatki",
 * "Nadwyżka /Deficyt", "Przychody" and "Rozchody". The rows come from positions with Symbol "A",
 * "B", "C", "D1" and "D2" respectively. Each row sums P into Plan and W into Execution over its
 * symbol's positions and takes ExecutionPercent from the percentage service.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator
{
    public class GeneralReportCalculatorFirstTable
    {
        private DecimalPercentageCalculatorService percentageCalculator = new DecimalPercentageCalculatorService();
        /// <summary>
        ///     Uzupełnia model dany BudgedStateGeneral
        /// </summary>
        public List<GeneralReportModelItem> GetModelItemsForReportTable(List<StatementPosition> positons)
        {
            var receive = new List<GeneralReportModelItem>();

            // All five rows are always returned, even when a symbol has no positions; such a row
            // has Plan and Execution of 0.
            var incomeModelItem = GetSummaryItemForCategory(positons, "Dochody", "A");
            var exspenseModelItem = GetSummaryItemForCategory(positons, "Wydatki", "B");
            var cDIncome = GetSummaryItemForCategory(positons, "Nadwyżka /Deficyt", "C");
            var dImcomeModelItem = GetSummaryItemForCategory(positons, "Przychody", "D1");
            var dExpensesModelItem = GetSummaryItemForCategory(positons, "Rozchody", "D2");

            receive.Add(incomeModelItem);
            receive.Add(exspenseModelItem);
            receive.Add(cDIncome);
            receive.Add(dImcomeModelItem);
            receive.Add(dExpensesModelItem);
            return receive;
        }

        private GeneralReportModelItem GetSummaryItemForCategory(List<StatementPosition> positons, string name, string symbol)
        {
            // Each category rescans the whole list, and positions sharing a symbol are summed. For
            // example, two "A" positions with P of 10 and 15 give a Plan of 25.
            var symbolPositions = GetPositionForSybbol(positons, symbol);
            var incomeModelItem = new GeneralReportModelItem()
            {
                Plan = symbolPositions.Sum(p => p.P),
                Execution = symbolPositions.Sum(w => w.W),
                Name = name
            };
            // Execution is passed first and Plan second.
            incomeModelItem.ExecutionPercent = percentageCalculator.CalculatePercent(incomeModelItem.Execution, incomeModelItem.Plan);
            return incomeModelItem;
        }

        private List<StatementPosition> GetPositionForSybbol(List<StatementPosition> positons, string symbol) => 
            positons.Where(p => p.Symbol == symbol).ToList();
    }
}
