/*
 * Gives expense reports a shared base: a list of budget positions that only subclasses can
 * replace, a pass that gives every position a fresh summary from its own column analyzer, and a
 * shared right-align style with a paragraph visibility service.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports
{
    public class ExpenseReportBase
    {
        public List<BudgedPosition> BudgedPositions { get; protected set; }

        /// <summary>
        /// Replaces the ExpenseRecordSummary of every position in place with the result from its
        /// column analyzer.
        /// </summary>
        protected void ExecuteSummaryAnnalizeForBudgedPositions(List<BudgedPosition> budgedPositions)
        {
            foreach (var budgedPosition in budgedPositions)
            {
                var annalize = new ExpenseColumnAnalizer(budgedPosition);
                // The assignment overwrites any earlier summary on the position, which is changed
                // in place.
                budgedPosition.ExpenseRecordSummary = annalize.GetPositionRecordSummary();
            }
        }

        /// <summary>
        /// The string starts with a space, so it can follow other style declarations when
        /// concatenated.
        /// </summary>
        protected string styleAlignRigtAndPadding = " text-align:right; padding-right:3px;";
        protected ParagraphVisibleService paragraphVisibleService = new ParagraphVisibleService();
    }
}
