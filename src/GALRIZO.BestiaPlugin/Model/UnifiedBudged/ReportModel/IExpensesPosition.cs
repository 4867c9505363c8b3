/*
 * Describes an expense budget position with fourteen read-only value columns numbered 5 to 18 and
 * a settable column 19. It also exposes its paragraph group service and document date, gives a
 * column sequence that depends on the budget year, and copies values from another position.
 */
using GALRIZO.BestiaPlugin.CommonServices;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    public interface IExpensesPosition
    {
        PositionValues Column5 { get; }
        PositionValues Column6 { get; }
        PositionValues Column7 { get; }
        PositionValues Column8 { get; }
        PositionValues Column9 { get; }
        PositionValues Column10 { get; }
        PositionValues Column11 { get; }
        PositionValues Column12 { get; }
        PositionValues Column13 { get; }
        PositionValues Column14 { get; }
        PositionValues Column15 { get; }
        PositionValues Column16 { get; }
        PositionValues Column17 { get; }
        PositionValues Column18 { get; }

        /// <summary>
        /// Column19 is the only column with a setter, so callers can assign it after the position
        /// is created.
        /// </summary>
        PositionValues Column19 { get; set; }

        IParagraphGroupService ParagraphGroupService { get; }

        DateTime DocumentDate { get; }

        IEnumerable<PositionValues> Columns(int budgetYear);

        void SetValues(IExpensesPosition position);
    }
}
