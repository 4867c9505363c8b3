/*
 * Returns the positions whose ParagraphGroupType exactly equals the requested group, as a deferred
 * query over the input.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports
{
    public class ParagrahpTypeFilterIncomeBudged
    {
        public static IEnumerable<BudgedPosition> GetPositionForParagraphType(IEnumerable<BudgedPosition> positions,
ParagraphGroupType groupType)
        {
            return positions.Where(a => a.ParagraphGroupType == groupType);
        }
    }
}
