/*
 * Counts the tables needed for a column total at a per-table maximum, rounding up.
 */
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class CeilingDivider
    {

        public int CalucateHowManyTablesShouldBeGenerated(decimal maxYearColumnsCountInTable,
        decimal totalColumnsCount)
        {
            return CeilingDivide(maxYearColumnsCountInTable, totalColumnsCount);
        }

        public int CeilingDivide(decimal maxYearColumnsCountInTable, decimal totalColumnsCount)
        {
            // For example, 7 columns at 3 per table gives 7/3, which rounds up to 3.
            return (int)Math.Ceiling(totalColumnsCount / maxYearColumnsCountInTable);
        }
    }
}
