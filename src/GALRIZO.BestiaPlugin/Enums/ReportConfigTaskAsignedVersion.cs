namespace GALRIZO.BestiaPlugin.Enums
{
    /// <summary>
    /// Two report variants, read through IReportTaskAssignedConfigurationSettings.ReportVersion,
    /// and the first is the default.
    /// </summary>
    public enum ReportConfigTaskAsignedVersion
    {
        Variant_ReportIncame_ReportExpense,
        Variant2
    }
}
