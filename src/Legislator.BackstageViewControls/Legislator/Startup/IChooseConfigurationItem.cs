namespace Legislator.Startup
{
    /// <summary>
    /// One configuration file offered at start and in the options.
    /// </summary>
    public interface IChooseConfigurationItem
    {
        string FileName { get; }
        string FilePath { get; set; }
        string Text { get; set; }
        string VersionText { get; set; }
        string SkinName { get; set; }
    }
}
