/*
 * Kinds of summary row in income reports, each carrying its Polish caption as a Description.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Service.IncomeReports
{
    public enum IncomeSummaryRowType
    {
        /// <summary>
        /// The first three members are totals per task (current, asset and overall), and the last
        /// three are overall plan totals.
        /// </summary>
        [Description("Ogółem bieżące")]
        GeneralForTaskCurrent,
        
        /// <summary>
        /// This caption and the one for GeneralForTask end with a trailing space, which is part of
        /// the text.
        /// </summary>
        [Description("Ogółem majątkowe ")]
        GeneralForTaskAsset,

        [Description("Ogółem ")]
        GeneralForTask,

        [Description("Plan dochodów bieżących ogółem")]
        SummaryCurrency,
        
        [Description("Plan dochodów majątkowych ogółem")]
        SummaryAsset,
        
        [Description("Plan dochodów ogółem")]
        SummaryGeneralValue
    }
}
