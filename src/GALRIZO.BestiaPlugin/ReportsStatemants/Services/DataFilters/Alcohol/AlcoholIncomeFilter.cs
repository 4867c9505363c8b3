/*
 * Selects the income rows for the alcohol programme report: Rb-27s rows in division 851, chapter
 * 85154, whose ParagraphP4 equals "0480". The overload taking options satisfies
 * IReportDatasourceFilter, ignores the options and delegates to the single-argument overload.
 */
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.Alcohol
{
    public class AlcoholIncomeFilter : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source)
        {
            
            var filteredSource = source.Where(a => a.StatementGroupRB.Name == "Rb-27s" && a.Division == "851" && a.Chapter == "85154" && a.ParagraphP4 == "0480") .ToList();
            return filteredSource;
        }

        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            return GetPositons(source);
        }
    }
}
