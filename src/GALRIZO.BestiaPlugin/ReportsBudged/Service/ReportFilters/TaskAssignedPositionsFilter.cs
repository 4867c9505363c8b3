/*
 * Selects commissioned-task (TaskKind.Zlecone) budget positions for reports. The base method picks
 * a source set, and the income and expense methods then narrow that set by attachment type. The
 * source is the dedicated plan attachments when both income-plan and expense-plan positions exist.
 * Otherwise it falls back to positions with the default attachment type or Wydatki.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFilters
{
    public class TaskAssignedPositionsFilter
    {
        /// <summary>
        /// With plan data, this keeps only the expense-plan positions. In the fallback branch it
        /// keeps Wydatki positions, plus default-typed ones if the default value is one of the two
        /// listed types.
        /// </summary>
        public List<BudgedPosition> GetTaskAssignedExpense(List<BudgedPosition> positions)
        {
            return GetTaskAssignedReportDataSourceByPlanOrBudgedKind(positions)
                   .Where(pos => pos.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone ||
                                 pos.AttachmentType == AttachmentType.Wydatki).ToList();
        }

        /// <summary>
        /// In the fallback branch the base method returns only default-typed or Wydatki positions.
        /// This filter then keeps one only if it also equals PlanFinansowyDochodowNaZadaniaZlecone
        /// or Dochody.
        /// </summary>
        public List<BudgedPosition> GetTaskAssignedIncome(List<BudgedPosition> positions)
        {
            return GetTaskAssignedReportDataSourceByPlanOrBudgedKind(positions)
                   .Where(pos => pos.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone ||
                                 pos.AttachmentType == AttachmentType.Dochody).ToList();
        }

        public List<BudgedPosition> GetTaskAssignedReportDataSourceByPlanOrBudgedKind(List<BudgedPosition> positions)
        {
            var data = positions.Where(a => a.BudgedKind == TaskKind.Zlecone);

            int count = data.Count();
            var dochody = data.Where(pos => pos.AttachmentType ==
                                            AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone).ToList();
            var wydatki = data.Where(pos => pos.AttachmentType ==
                                            AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone).ToList();

            // Both plan kinds must be present. For example, two income-plan positions with no
            // expense-plan position fall to the else branch, which drops those two positions.
            if (wydatki.Count > 0 && dochody.Count > 0)
            {
                // Income-plan positions come first, then expense-plan positions, each group in its
                // input order.
                return dochody.Concat(wydatki).ToList();
            }
            else
            {
                return data.Where(pos => pos.AttachmentType == default(AttachmentType) ||
                                               pos.AttachmentType == AttachmentType.Wydatki) // zadanie zlecone w przypadku porgramu budowlanego ma za zadanie przypisany inny atrybut
                                                             .Where(pos => pos.BudgedKind == TaskKind.Zlecone).ToList();
            }
        }
    }
}
