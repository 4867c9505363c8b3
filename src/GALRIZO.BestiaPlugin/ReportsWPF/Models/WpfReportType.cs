/*
 * Report layout generations; Before2020 is 0 and therefore the default value.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public enum WpfReportType
    {
        Before2020,
        Since2020,
        Since2020Covid
    }
}
