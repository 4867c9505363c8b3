/*
 * Selects the expense rows for the alcohol programme report: Rb-28s rows in division 851 whose
 * chapter is 85153 or 85154; the options argument is ignored.
 */
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.Alcohol
{
    public class AlcoholExpenseFilter : IReportDatasourceFilter
    {
        /// <summary>
        /// Builds a new list, so an empty source gives an empty result.
        /// </summary>
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            var filteredSource = source.Where(a => a.StatementGroupRB.Name == "Rb-28s" && a.Division == "851" && (a.Chapter == "85153" || a.Chapter == "85154")).ToList();
            return filteredSource;
        }
    }
}
