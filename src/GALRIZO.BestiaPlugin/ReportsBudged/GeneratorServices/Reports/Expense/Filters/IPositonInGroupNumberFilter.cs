/*
 * Filters budget positions by column number, either by testing a single position or by returning
 * every matching position from a sequence.
 */
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters
{
    public interface IPositonInGroupNumberFilter
    {
        bool FilterPositionInGroupNumber(BudgedPosition position, int columnNumber);
        IEnumerable<BudgedPosition> GetPositionInGroup(IEnumerable<BudgedPosition> positions, int columnNumber);
    }
}
