/*
 * Turns filtered positions into a flat simple report: one row per position, ordered by division
 * then chapter, holding its plan, execution and execution percentage, followed by a summary row of
 * totals.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeCommissioned
{
    public class CalculationIncomeCommissionedService
    {
        DecimalPercentageCalculatorService percentageCalculator;
        public CalculationIncomeCommissionedService()
        {
            percentageCalculator = new DecimalPercentageCalculatorService();
        }
        public SimpleReportViewModel GetReportModels(List<StatementPosition> filteredPositions)
        {
            SimpleReportViewModel model = new SimpleReportViewModel();
            // OrderBy and ThenBy are stable, so positions that share a division and chapter keep
            // their input order. No grouping happens, so positions with equal keys become separate
            // rows.
            var order = filteredPositions.OrderBy(p => p.Division).ThenBy(p => p.Chapter);
            int counter = 1;
            foreach (var item in order)
            {
                SimpleRowItemModel row = new SimpleRowItemModel();
                // Row numbers start at 1 and follow the sorted order; for example, the third
                // sorted position gets "3".
                row.LP = counter.ToString();
                row.Division = item.Division;
                row.Chapter = item.Chapter;
                row.Paragraph = item.ParagraphP4;
                row.Name = item.ParagraphUnit.Text;
                row.PlanValue = item.PL;
                row.ExecutionValue = item.DW;
                row.ExecutionPercent = percentageCalculator.CalculatePercent(row.ExecutionValue, row.PlanValue);
                model.ReportRows.Add(row);
                counter++;
            }
            model.ReportSummary.ExecutionValueW = model.ReportRows.Sum(a => a.ExecutionValue);
            model.ReportSummary.PlanValueP = model.ReportRows.Sum(a => a.PlanValue);
            // The summary percentage is computed from the totals, not averaged from the row
            // percentages.
            model.ReportSummary.ExecutionPercent = percentageCalculator.CalculatePercent(model.ReportSummary.ExecutionValueW, model.ReportSummary.PlanValueP);
            return model;
        }
    }
}
