using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
    public static class StatementPositionExtensions
    {
        /// <summary>
        ///  Sprawdza czy paragraf mieści się w definiocji paragrafów dla sprawozdania Rb-27s, Rb-28s , w pozycji Dochody
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsIncomeAssetPosition(this StatementPosition source)
        {
            // Paragraph codes are compared exactly as strings, so a code with different padding,
            // such as "76" for "076", does not match. A null paragraph never matches.
            return FilterPositionDefinitionIncomeAsset.AssetParagraphs.Any(excludesItem => excludesItem == source.Paragraph);
        }
        /// <summary>
        /// Sprawdza czy dany paragraf mieści się w definicji paragrafów dla sprawozdania Rb-27s, Rb-28s, w pozycji Wydatki
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsExpenseAssetPosition(this StatementPosition source)
        {
            // Exact string match against the expense asset paragraph list. A null paragraph never
            // matches.
            bool test
                = FilterPositionDefinitionAssetsExpense.Paragraphs
                    .Any(excludeitem => excludeitem == source.Paragraph);
            return test;
        }
    }
}
