/*
 * Extension lookups on a DevExpress backstage view. Each method scans the view's top-level Items
 * for the first entry whose Name matches exactly and casts it with as, so a missing name or an
 * item of another type yields null.
 */
using DevExpress.XtraBars.Ribbon;
using System.Linq;

namespace Legislator.BackstageViewControls
{
    public static class BackstageViewControlExtensions
    {
        public static BackstageViewTabItem GetTab(this BackstageViewControl e, string tabName)
        {
            return e.Items.Cast<BackstageViewItemBase>().Where(x => x.Name == tabName).FirstOrDefault() as BackstageViewTabItem;
        }

        public static BackstageViewButtonItem GetButton(this BackstageViewControl e, string buttonName)
        {
            return e.Items.Cast<BackstageViewItemBase>().Where(x => x.Name == buttonName).FirstOrDefault() as BackstageViewButtonItem;
        }
    }
}
