/*
 * Builds a backstage content panel with a single tab named "ShareAsTab" that holds two buttons.
 * Each button's click gets the current editor through the inherited GetEditor and calls
 * ShareInJournal or ShareInSollalor on it. Tabs and buttons are built only at runtime, not at
 * design time. When the panel is shown, OnShown selects the tab by that same name.
 */
using System;
using Solmeren.Core.UI.Views;
using DevExpress.XtraBars.Ribbon;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Controls;
using Legislator.BackstageViewControls.Properties;

namespace Legislator.BackstageViewControls.ContentControls
{
    class ShareContentControl : LegislatorRecentItemControl
    {
        public IShareController ShareController { get; }

        /// <summary>
        /// The public constructor runs this first through ": this()", so the layout settings apply
        /// even when no data is loaded.
        /// </summary>
        private ShareContentControl()
        {
            ShowTitle = false;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            MainPanel.PanelPadding = new System.Windows.Forms.Padding(20, 0, 0, 0);
        }

        public ShareContentControl(IShareController shareController)
            : this()
        {
            // In the designer the mode is not Runtime, so ShareController stays null and LoadData
            // never runs there.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            {
                this.ShareController = shareController;
                LoadData();
            }
        }

        /// <summary>
        /// Each call adds a new tab and two new buttons without removing earlier ones, so calling
        /// it twice would show duplicates.
        /// </summary>
        public override void LoadData()
        {
            var shareInJournaTab = CreateShareAsTab();
            CreateButtonShareInJournal(shareInJournaTab);
            CreateButtonShareInSollalor(shareInJournaTab);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // The string must match the Name given in CreateShareAsTab, or no tab is found to
            // select.
            SelectTab("ShareAsTab");
        }

        private RecentTabItem CreateShareAsTab()
        {
            var tab = new LegislatorRecentTabItem()
            {
                Name = "ShareAsTab",
                Caption = "Udostępnij w…",
                Glyph = Resources.Share32,
            };
            MainPanel.Items.Add(tab);
            return tab;
        }

        private void CreateButtonShareInJournal(RecentTabItem tab)
        {
            var shareInJournal = CreateButton("shareInJournal", "Ogłoś w Dzienniku Urzędowym", Resources.ExportDZU32, "Przekaż dokument do ogłoszenia w Wojewódzkim Dzienniku Urzędowym");
            // The editor is looked up at click time rather than when the button is made, so the
            // click acts on whichever editor is current. If there is no editor, the click does
            // nothing.
            shareInJournal.ItemClick += delegate {
                IEditForm editControl = GetEditor();
                if (editControl != null)
                {
                    editControl.ShareInJournal();
                }
            };
            tab.TabPanel.Items.Add(shareInJournal);
        }

        private void CreateButtonShareInSollalor(RecentTabItem tab)
        {
            var shareInSollalor = CreateButton("shareInSollalor", "Publikuj w SOLLALOR", Resources.ExportSOLLALOR32, "Publikuj i udostępnij dokument w Bazie Aktów Własnych");
            shareInSollalor.ItemClick += delegate {
                IEditForm editControl = GetEditor();
                if (editControl != null)
                {
                    editControl.ShareInSollalor();
                }
            };
            tab.TabPanel.Items.Add(shareInSollalor);
        }
    }
}
