namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// Ustawienia wspólne raportów uchwały budżetowej.
    /// </summary>
    public interface IReportBudgedConfigurationReportSettings
    {
        /// <summary>
        /// Pokazuje kolumnę paragrafów.
        /// </summary>
        bool ShowParagraphColumn { get; set; }
    }
}
