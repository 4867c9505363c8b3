/*
 * Keeps source positions whose Paragraph appears in
 * FilterPositionDefinitionIncomeAsset.AssetParagraphs, whatever their statement group; the options
 * are ignored.
 */
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.GeneralState
{
    public class FiltrDochodyMajatkowe : IReportDatasourceFilter
    {


        private List<string>
            Paragraph = FilterPositionDefinitionIncomeAsset.AssetParagraphs;

        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {


            // Despite the lambda's name, matching rows are kept, not excluded.
            var filtered = source.Where(x =>
                Paragraph.Any(excludedItem => excludedItem == x.Paragraph)
            ).ToList();

            return filtered;
        }
    }
}
