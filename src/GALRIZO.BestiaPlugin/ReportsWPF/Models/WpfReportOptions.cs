/*
 * Gathers the user's report options: forecast and expenditure-limit settings, renderer options and
 * the act header. The parameterless constructor always creates all three option objects. The
 * document constructor chains to it, then takes year ranges, the header and display flags from the
 * planning document.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;

using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class WpfReportOptions
    {
        public ClientApplication ClientApplication { get; set; }

        public bool IsUserCanceled { get; set; }
        public WpfHeader DocumentHeader { get; set; }

        public bool IsWizzard { get; set; }
        /// <summary>
        /// Opscje użytkownika dla prognozy WPF
        /// </summary>
        public WpfForecastOptions WpfForecast { get; set; }
        /// <summary>
        /// Opcje użytkownika dla limitu wydatków
        /// </summary>
        public ProjectWpfOptions ProjectWpf { get; set; }
        public RendererOptions RendererOptions { get; set; }
        public WpfReportOptions()
        {
            WpfForecast = new WpfForecastOptions();
            ProjectWpf = new ProjectWpfOptions();
            // Runs last, after both option objects exist, and hands RendererOptions this instance.
            this.RendererOptions = new RendererOptions(this);
        }


        public WpfReportOptions(PlaningDocumentModel document) : this()
        {
            if (document.IsNotNull())
            {
                if (document.Header != null)
                {
                    // Expenditure limits run from the budget year to the last limit year, while
                    // the forecast runs to the last debt-forecast year.
                    ProjectWpf.StartYear = document.Header.BudgedYear;
                    ProjectWpf.MaxYear = document.Header.OstRokLimituWydatkowWPF;
                    WpfForecast.StartYear = document.Header.BudgedYear;
                    WpfForecast.MaxYear = document.Header.OstRokPrognozyDluguWPF;
                    // The header object is shared with the document, not copied, so setting
                    // BodyNominativeName here also changes document.Header.
                    DocumentHeader = document.Header;
                    DocumentHeader.BodyNominativeName = DocumentHeader.Body;
                }
                var settings = document.PrinterSettings;
                // The forecast flags are overwritten only when printer settings exist; otherwise
                // they keep the values WpfForecastOptions had after construction.
                if (settings.IsNotNull())
                {
                    WpfForecast.ShowForecastExecutionN1 = settings.Wpf.ShowProvideForRealization.BoolValue;
                    WpfForecast.ShowWPFExecutionN3_N2 = settings.Wpf.ShowPreviousRealization.BoolValue;
                }
            }
        }
    }
}
