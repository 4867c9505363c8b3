/*
 * Provides a DevExpress recent-files tab item whose panel shows no caption and has 20 pixels of
 * padding on the left and right and none at the top or bottom.
 */
namespace Legislator.BackstageViewControls.Controls
{
    using DevExpress.XtraBars.Ribbon;
    using System.Windows.Forms;

    public class LegislatorRecentTabItem : RecentTabItem
    {
        #region Public Constructors

        public LegislatorRecentTabItem()
        {
            TabPanel.ShowCaption = false;
            TabPanel.PanelPadding = new Padding
            {
                Left = 20,
                Bottom = 0,
                Right = 20,
                Top = 0
            };
        }

        #endregion Public Constructors
    }
}
