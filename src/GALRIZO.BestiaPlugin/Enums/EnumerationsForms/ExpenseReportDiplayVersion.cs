namespace GALRIZO.BestiaPlugin.Enums.EnumerationsForms
{
    /// <summary>
    /// Wgląd raportu zawarty w oknie 
    /// </summary>
    public enum ExpenseReportDiplayVersion
    {
        /// <summary>
        /// Display layout of the expense report inside the window.
        /// </summary>
        Vertical,
        Horizontal
    }
}
