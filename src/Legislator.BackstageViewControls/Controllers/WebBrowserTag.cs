namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// What an embedded browser shows: its start address, reloaded when its tab is clicked, and
    /// whether links stay inside it.
    /// </summary>
    public class WebBrowserTag
    {
        public string Url { get; set; }
        public bool InternalBrowser { get; set; } = true;
    }
}
