using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
    public static class FilterPositionDefinitionAssetsExpense
    {
        /// <summary>
        ///     Dotacje / Bnx Wydatki Majatkowe do odjecia sa tylko te paragrafy,
        /// Plus paragraf 680 lnwestycyjne
        /// </summary>
        private static readonly string[] currencyParagraph2017 = {
            "601", "603", "605", "606", "613", "614", "617", "619", "620", "621", "622", "623", "625", "630",
            "656", "657", "658", "659","661","662","663","664", "665", "666", "669", "680" };
        /// <summary>
        /// Each call returns a new copy of the array. The list includes "680", as stated in the
        /// summary above.
        /// </summary>
        public static List<string> Paragraphs => currencyParagraph2017.ToList();
    }
}
