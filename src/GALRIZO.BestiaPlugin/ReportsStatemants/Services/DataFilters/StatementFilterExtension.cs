/*
 * An extension that keeps only positions with non-empty Chapter, Division and Paragraph, returned
 * as a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
    public static class StatementFilterExtension
    {
        public static List<Model.StatementPosition> GetWithChapterDivisionAndParagraph(this List<Model.StatementPosition> groupPositions)
        {
            // Whitespace-only values still pass, since only null and empty strings are dropped.
            var receive = groupPositions.Where(a => !string.IsNullOrEmpty(a.Chapter) &&
             !string.IsNullOrEmpty(a.Division) && !string.IsNullOrEmpty(a.Paragraph)).ToList();
            return receive;
        }
    }
}
