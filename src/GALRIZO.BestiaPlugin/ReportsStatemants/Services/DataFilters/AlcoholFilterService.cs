/*
 * Keeps only the statement positions whose StatementGroupRB name equals "Rb-27s" or "Rb-28s" and
 * returns them in a new list. The options overload ignores its options and gives the same result.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
    class AlcoholFilterService : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source)
        {
            // The comparison is exact and case-sensitive.
            return source.Where(a => a.StatementGroupRB.Name == "Rb-27s" || a.StatementGroupRB.Name == "Rb-28s").ToList();
        }

        /// <summary>
        /// Przeładowanie nie obsługiwane
        /// </summary>
        /// <param name="source"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options) =>
            GetPositons(source);
    }
}
