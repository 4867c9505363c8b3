namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// Base interface for budged configuration 
    /// </summary>
    public interface IReportBudgedConfigControl
    {
        /// <summary>
        /// Getting report config
        /// </summary>
        /// <returns></returns>
        object GetConfiguration();

        /// <summary>
        /// Validating configuration for choosen report
        /// </summary>
        /// <returns></returns>
        bool IsValid();
    }
}
