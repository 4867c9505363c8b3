namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The values of the configuration's DefaultTab: the page the backstage opens on (see
    /// LegislatorBackstageView.SelectDefaultTab).
    /// </summary>
    public static class DefaultTab
    {
        public const int NewsTab = 0;
        public const int MostNeededTab = 1;
        public const int RecentlyUsedTab = 2;
        public const int NewFilesTab = 3;
        public const int PluginButtonsTab = 4;
        public const int TemplateFilesTab = 5;
    }
}
