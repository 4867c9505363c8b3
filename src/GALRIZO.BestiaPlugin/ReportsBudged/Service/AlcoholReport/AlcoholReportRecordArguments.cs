/*
 * Declares the alcohol report's record arguments, which add nothing to the base
 * ReportRecordArguments.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport
{
    public class AlcoholReportRecordArguments: ReportRecordArguments
    {
        public AlcoholReportRecordArguments()
        {
        }
    }
}
