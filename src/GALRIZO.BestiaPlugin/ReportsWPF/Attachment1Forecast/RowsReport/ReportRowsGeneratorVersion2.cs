/*
 * A concrete row generator that inherits all table generation from ReportRowsGeneratorBase and
 * only reports its version string as "version2".
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class ReportRowsGeneratorVersion2 : ReportRowsGeneratorBase
    {
        public ReportRowsGeneratorVersion2(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }

        public override string GetVersion()
        {
            return "version2";
        }
    }
}
