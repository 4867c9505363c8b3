/*
 * Builds three income summary rows from the selected budget positions, always in this order:
 * current (Biezace paragraph group), asset (Majatkowe paragraph group) and general (every selected
 * position). Each row holds two sums: the total Value of its positions, and the Value of only
 * those positions for which P4NotIn_0_3_4 is true. Each row also carries the chapter-column flag
 * given to the constructor. An empty selection still yields all three rows, with zero sums.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service.IncomeReports;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports
{
    public class MainSummaryCalculatorIncomeBudged
    {
        public MainSummaryCalculatorIncomeBudged(bool isShowChapterColumnEnabled)
        {
            IsShowChapterColumnEnabled = isShowChapterColumnEnabled;
        }

        /// <summary>
        /// The general row sums every selected position, whatever its group. So it equals the
        /// current row plus the asset row only when every position belongs to one of those two
        /// groups.
        /// </summary>
        public List<IncomeSummaryArgs> GetMainSummaryReportData(List<BudgedPosition> selectedBudgedpos)
        {
            var summaryRows = new List<IncomeSummaryArgs>();

            // The filter returns a deferred query. It is evaluated inside GetSummryValues, not
            // here.
            var wBieżąceIds = ParagrahpTypeFilterIncomeBudged.GetPositionForParagraphType(selectedBudgedpos,
                ParagraphGroupType.Biezace);
            var curreny = GetSummryValues(wBieżąceIds, IncomeSummaryRowType.SummaryCurrency);
            summaryRows.Add(curreny);

            var positionMajatkowe = ParagrahpTypeFilterIncomeBudged.GetPositionForParagraphType(selectedBudgedpos,
                ParagraphGroupType.Majatkowe);
            var asset = GetSummryValues(positionMajatkowe, IncomeSummaryRowType.SummaryAsset);
            summaryRows.Add(asset);

            var general = GetSummryValues(selectedBudgedpos, IncomeSummaryRowType.SummaryGeneralValue);
            summaryRows.Add(general);

            return summaryRows;
        }

        /// <summary>
        /// Both sums enumerate the positions separately, so a deferred filter query runs twice. For
        /// example, values 100, 50 and 30, where only the 50 fails P4NotIn_0_3_4, give ValueGeneral
        /// 180 and ValueInGroup 130.
        /// </summary>
        private IncomeSummaryArgs GetSummryValues(IEnumerable<BudgedPosition> positions, IncomeSummaryRowType type)
        {
            var summaryRow = new IncomeSummaryArgs()
            {
                ShowChapterColumn = IsShowChapterColumnEnabled,
                ValueGeneral = positions.Sum(m => m.Value),
                ValueInGroup = positions.Where(z => z.P4NotIn_0_3_4()).Sum(m => m.Value),
                RowType = type
            };
            return summaryRow;
        }

        /// <summary>
        /// This is read each time a row is built, so setting it after construction changes the flag
        /// on rows produced later.
        /// </summary>
        public bool IsShowChapterColumnEnabled { get; set; }
    }
}
