/*
 * Decides from a set of budget positions whether the paragraph column should be shown.
 */
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    public interface IParagraphVisibleService
    {
        bool CanShowParagraphColumn(IEnumerable<BudgedPosition> positions);
    }
}
