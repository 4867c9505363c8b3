/*
 * Wraps WpfReportOptions so renderers can read attachment numbering and whether to add an
 * attachment header. Both are derived from the wizard flag and from which reports are enabled.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class RendererOptions
    {
        private WpfReportOptions reportOptions;

        public RendererOptions(WpfReportOptions reportOptions)
        {
            this.reportOptions = reportOptions;
        }
        public bool AddAttachementHeaderToDocument { get { return this.reportOptions.IsWizzard; } }
        /// <summary>
        /// The forecast is placed before the project, so the project becomes attachment 2 whenever
        /// the forecast is shown, and attachment 1 otherwise.
        /// </summary>
        public string AttachmentNumberWpfProject()
        {
            if (reportOptions.WpfForecast.ShowInRaport)
            {
                return "2";
            }
            else
            {
                return "1";
            }
        }
        public string AttachmentNumberWpfForecast()
        {
            if (reportOptions.ProjectWpf.ShowInRaport)
            {
                return "1";
            }
            else
            {
                return "";
            }
        }
    }
}
