/*
 * Holds a fixed set of three-digit paragraph codes, exposed as a list that IsIncomeAssetPosition
 * matches against a position's paragraph.
 */
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
    public static class FilterPositionDefinitionIncomeAsset
    {
        /// <summary>
        ///    Paragrafy majątkowe AX Zatwierdzone na rok 2019,
        /// a zagrożone że się zmienią
        /// </summary>
        private static readonly string[] assetParragraph2019 = {
            "076", "077", "078", "080", "087", "618", "620", "625", "626", "628", "629",
            "630", "631", "632", "633", "634",
            "635", "641", "642", "643", "644", "645", "651", "652", "653", "656", "661", "662", "663",
            "664", "665", "666", "668", "669"
            };
        /// <summary>
        /// Every read builds a new list, so callers may change it freely. Matching is exact string
        /// equality, so "76" does not match "076".
        /// </summary>
        public static List<string> AssetParagraphs => assetParragraph2019.ToList();
    }
}
