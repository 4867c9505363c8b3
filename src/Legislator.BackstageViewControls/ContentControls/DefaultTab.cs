namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The values of the configuration's DefaultTab that the start page sets: the page the backstage opens on (see
    /// LegislatorBackstageView.SelectDefaultTab).
    /// </summary>
    public static class DefaultTab
    {
        public const int NewsTab = 0;
        public const int MostNeededTab = 1;
    }
}
