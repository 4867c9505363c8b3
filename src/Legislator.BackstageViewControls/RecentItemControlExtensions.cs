/*
 * Looks up a main-panel item of a recent-item control by exact Name, returning null when nothing
 * matches or the match is not a RecentTabItem.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Linq;

namespace Legislator.BackstageViewControls
{
    public static class RecentItemControlExtensions
    {
        public static RecentTabItem GetRecentTabItem(this RecentItemControl e, string tabName)
        {
            return e.MainPanel.Items.Cast<RecentItemBase>().Where(x => x.Name == tabName).FirstOrDefault() as RecentTabItem;
        }
    }


}
