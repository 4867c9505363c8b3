using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    /// <summary>
    /// Helpers for building the position-symbol lists of the forecast tables.
    /// </summary>
    public static class HeaderColumnExtension
    {
        /// <summary>
        /// Wykonuje kolnowanie listy i wstawia na początek listy nagłówek "Lp."
        /// </summary>
        /// <param name="columnHeaderPositons">Lista do skolonowania i wzbogacenia</param>
        /// <returns>Skolonowana i zmodyfikowana lista</returns>
        public static List<string> ClonePositionsAndAddLP(this List<string> columnHeaderPositons)
        {
            // The source list is left unchanged. The result has "Lp." first, so it is one element
            // longer than the input.
            var dstList = new List<string> { "Lp." };
            dstList.AddRange(columnHeaderPositons);
            return dstList;
        }

    }
}
