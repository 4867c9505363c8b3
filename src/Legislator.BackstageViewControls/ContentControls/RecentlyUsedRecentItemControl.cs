/*
 * Builds a backstage file-open page with several tabs: a Recent tab of recently used document
 * files, a tab of the folders those files are in, and one tab each for OneDrive, Google Drive and
 * Dropbox that lists the recent files under that service's local sync folder. LoadData creates the
 * tab items first. CreateRecentlyUsedPinItems then collects every entry, with the panel it belongs
 * to, in a RecentPinItemList, and AddToPanels places them. RefreshItems empties the panels and
 * repeats only that second step. File opens are not done here: they are reported through the
 * recently-used-files controller's Raise methods. A background task then loads each file's
 * details, and when it completes the items get captions, colors and HTML tooltips and the list is
 * saved.
 */
using Solmeren.Common.Extensions;
using Solmeren.Extensions.Json;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Controls;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    internal class RecentlyUsedRecentItemControl : LegislatorRecentItemControl
    {
        /// <summary>
        /// Set by a file item's ItemPressed handler and read by its ItemClick handler. One field
        /// serves every file item. A right-button press, which opens Explorer, sets it so that the
        /// click which follows does not also open the file.
        /// </summary>
        private bool MouseButtonsRight;

        /// <summary>
        /// Used only in LoadData, where GetLicenseInfo is called before any recent item is built.
        /// </summary>
        private IStartupControllerSingleton StartupController;

        /// <summary>
        /// The tab item fields stay null until LoadData creates them. RefreshItems treats a null
        /// recentlyUsedTabItem as the sign that nothing has been built yet.
        /// </summary>
        private RecentTabItem recentlyUsedTabItem;

        private RecentTabItem computerTabItem;

        private RecentTabItem oneDriveTabItem;

        private RecentTabItem googleDriveTabItem;

        private RecentTabItem dropBoxTabItem;

        private class InjectZipxInformationsToItemsInfo
        {
            public RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] Items { get; set; }

            public bool ObtainZipxInfo { get; set; }
        }

        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }

        /// <summary>
        /// The setter is private so that RefreshItems can swap in another controller. Clearing,
        /// saving and the Raise calls use whichever instance is current when they run. Each file
        /// item's Append calls keep the controller that item was built with.
        /// </summary>
        public IRecentlyUsedFilesController RecentlyUsedFilesController { get; private set; }

        public ILogFileControllerSingleton LogFileController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Layout shared by both constructors: no title, fill the parent, no border, and a 20-pixel
        /// left padding on the main panel.
        /// </summary>
        private RecentlyUsedRecentItemControl()
        {
            ShowTitle = false;
            base.Dock = DockStyle.Fill;
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            MainPanel.PanelPadding = new Padding(20, 0, 0, 0);
        }

        public RecentlyUsedRecentItemControl(IRecentlyUsedFilesController recentlyUsedFilesController, IZipxConfigurationControllerSingleton zipxConfigurationController, ILogFileControllerSingleton logFileController, IMessageBoxControllerSingleton messageBoxController, IStartupControllerSingleton startupController)
            : this()
        {
            // In the designer the usage mode is not Runtime, so the dependencies stay unset.
            // LoadData checks the same mode before it uses them.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime)
            {
                return;
            }
            RecentlyUsedFilesController = recentlyUsedFilesController;
            ZipxConfigurationController = zipxConfigurationController;
            LogFileController = logFileController;
            MessageBoxController = messageBoxController;
            StartupController = startupController;
        }

        /// <summary>
        /// The whole page is built when the base reports the control as shown, not in the
        /// constructor.
        /// </summary>
        protected override void OnShown(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// The tab items are created first because CreateRecentlyUsedPinItems reads their TabPanel
        /// properties. The Browse button is added to the main panel after the tabs. Building only
        /// happens once the base says the control is shown.
        /// </summary>
        public override void LoadData()
        {
            if (base.IsShown)
            {
                // Stays hidden until the continuation in InjectZipxInformationsToItems sets
                // Visible back to true after the item details have been applied.
                base.Visible = false;
                CreateRecentlyUsedTabItem();
                CreateComputerTabItem();
                CreateOneDriveTabItem();
                CreateGoogleDriveTabItem();
                CreateDropBoxTabItem();
                CreateBrowseButtonItem();
                // At design time only the empty tabs and the Browse button are built, none of
                // which needs the injected controllers.
                if (LicenseManager.UsageMode != LicenseUsageMode.Runtime)
                {
                    return;
                }
                StartupController.GetLicenseInfo();
                // The Clear, Refresh and Browse links are queued after the file and folder items.
                // AddToPanels then puts every queued item on its panel.
                RecentPinItemList recentPinItemList = CreateRecentlyUsedPinItems(RecentlyUsedFilesController);
                if (recentPinItemList.IsNotNull())
                {
                    CreateClearMruHyperlinkItem(recentPinItemList, recentlyUsedTabItem.TabPanel);
                    CreateRefreshMruHyperlinkItem(recentPinItemList, recentlyUsedTabItem.TabPanel);
                    CreateBrowseHyperlinkItem(recentPinItemList, recentlyUsedTabItem.TabPanel);
                    recentPinItemList.AddToPanels();
                }
            }
        }

        /// <summary>
        /// Rebuilds the item lists without recreating the tabs. A controller passed in replaces the
        /// current one first; null keeps the current one. Does nothing until LoadData has created
        /// the tabs.
        /// </summary>
        public void RefreshItems(IRecentlyUsedFilesController recentlyUsedFilesController = null)
        {
            if (recentlyUsedTabItem.IsNull())
            {
                return;
            }
            if (recentlyUsedFilesController.IsNotNull())
            {
                RecentlyUsedFilesController = recentlyUsedFilesController;
            }
            if (recentlyUsedTabItem.IsNotNull())
            {
                // Each tab's panel is emptied before the list is rebuilt, so the rebuilt items are
                // not added on top of the old ones.
                recentlyUsedTabItem.TabPanel.Items.Clear();
            }
            if (computerTabItem.IsNotNull())
            {
                computerTabItem.TabPanel.Items.Clear();
            }
            if (oneDriveTabItem.IsNotNull())
            {
                oneDriveTabItem.TabPanel.Items.Clear();
            }
            if (googleDriveTabItem.IsNotNull())
            {
                googleDriveTabItem.TabPanel.Items.Clear();
            }
            if (dropBoxTabItem.IsNotNull())
            {
                dropBoxTabItem.TabPanel.Items.Clear();
            }
            RecentPinItemList recentPinItemList = CreateRecentlyUsedPinItems(RecentlyUsedFilesController);
            if (recentPinItemList.IsNotNull())
            {
                CreateClearMruHyperlinkItem(recentPinItemList, recentlyUsedTabItem.TabPanel);
                CreateRefreshMruHyperlinkItem(recentPinItemList, recentlyUsedTabItem.TabPanel);
                CreateBrowseHyperlinkItem(recentPinItemList, recentlyUsedTabItem.TabPanel);
                recentPinItemList.AddToPanels();
            }
        }

        /// <summary>
        /// Selects the tab by the Name given in CreateRecentlyUsedTabItem, so the two strings must
        /// stay identical.
        /// </summary>
        public void SelectRecentlyUsedTab()
        {
            SelectTab("recentlyUsedTabItem");
        }

        /// <summary>
        /// Adds a top-level Browse entry to the main panel beside the tabs. Clicking it opens the
        /// multi-select file dialog with the start folder OpenFiles chooses. The backstage update
        /// is closed in finally even if the dialog or the open events throw.
        /// </summary>
        private void CreateBrowseButtonItem()
        {
            RecentPinItem recentPinItem = new RecentPinItem
            {
                Caption = "Przeglądaj",
                Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Open32,
                PinButtonVisibility = RecentPinButtonVisibility.Always
            };
            recentPinItem.ItemClick += delegate (object sender, RecentItemEventArgs e)
            {
                try
                {
                    DeselectItem(e);
                    BeginUpdateBackstageView();
                    OpenFiles(sender);
                }
                finally
                {
                    EndUpdateBackstageView();
                }
            };

            MainPanel.Items.Add(recentPinItem);
        }

        /// <summary>
        /// Each cloud tab starts with a header label. CreateRecentlyUsedPinItems later adds that
        /// tab's file items, folder items and links under it.
        /// </summary>
        private void CreateDropBoxTabItem()
        {
            dropBoxTabItem = new LegislatorRecentTabItem
            {
                Name = "dropBoxTabItem",
                Caption = "DropBox",
                Glyph = global::Legislator.BackstageViewControls.Properties.Resources.DropBox32
            };
            base.MainPanel.Items.Add(dropBoxTabItem);
            dropBoxTabItem.TabPanel.Items.Add(new RecentLabelItem { Caption = "Ostatnio używane pliki" });
        }

        private void CreateGoogleDriveTabItem()
        {
            googleDriveTabItem = new LegislatorRecentTabItem
            {
                Name = "googleDriveTabItem",
                Caption = "Dysk Google",
                Glyph = global::Legislator.BackstageViewControls.Properties.Resources.GoogleDrive32
            };
            base.MainPanel.Items.Add(googleDriveTabItem);
            googleDriveTabItem.TabPanel.Items.Add(new RecentLabelItem { Caption = "Ostatnio używane pliki" });
        }

        private void CreateOneDriveTabItem()
        {
            oneDriveTabItem = new LegislatorRecentTabItem
            {
                Name = "oneDriveTabItem",
                Caption = "OneDrive",
                Glyph = global::Legislator.BackstageViewControls.Properties.Resources.OneDrive32
            };
            base.MainPanel.Items.Add(oneDriveTabItem);
            oneDriveTabItem.TabPanel.Items.Add(new RecentLabelItem { Caption = "Ostatnio używane pliki" });
        }

        /// <summary>
        /// This tab lists the directories of recent files rather than the files themselves, so its
        /// header refers to folders.
        /// </summary>
        private void CreateComputerTabItem()
        {
            computerTabItem = new LegislatorRecentTabItem
            {
                Name = "computerTabItem",
                Caption = "Ten komputer",
                Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Computer32
            };
            base.MainPanel.Items.Add(computerTabItem);
            computerTabItem.TabPanel.Items.Add(new RecentLabelItem { Caption = "Ostatnio używane foldery" });
        }

        /// <summary>
        /// Queues a plain label with an image for the given panel. It is used for the notice shown
        /// when a cloud sync folder is not found.
        /// </summary>
        private void CreateLabelItem(RecentPinItemList list, RecentPanelBase parent, string text, System.Drawing.Image image)
        {
            RecentTextGlyphItemBase item = new RecentLabelItem
            {
                Caption = text,
                Glyph = image
            };
            list.Add(item, parent);
        }

        /// <summary>
        /// Queues a link captioned with title, or with the default browse caption when title is
        /// null or empty. With showDialog, url is treated as a folder and the file dialog opens
        /// there. Otherwise url goes to Process.Start, which hands it to the shell, so a web
        /// address opens in the default browser. Deselect is repeated in finally, with any failure
        /// there ignored, so the item does not stay highlighted when the action throws.
        /// </summary>
        private void CreateBrowseHyperlinkItem(RecentPinItemList list, RecentPanelBase parent, string url, string title = null, bool showDialog = false)
        {
            RecentTextGlyphItemBase item = new RecentHyperlinkItemEx
            {
                Caption = (title.IsNullOrEmpty() ? "Przeglądaj…" : title)
            };

            if (showDialog)
            {
                item.ItemClick += delegate (object sender, RecentItemEventArgs e)
                {
                    try
                    {
                        DeselectItem(e);
                        BeginUpdateBackstageView();
                        OpenFiles(sender, url);
                    }
                    finally
                    {
                        try
                        {
                            DeselectItem(e);
                        }
                        catch
                        {
                        }
                        EndUpdateBackstageView();
                    }
                };
            }
            else
            {
                item.ItemClick += delegate (object sender, RecentItemEventArgs e)
                {
                    try
                    {
                        DeselectItem(e);
                        System.Diagnostics.Process.Start(url);
                    }
                    finally
                    {
                        try
                        {
                            DeselectItem(e);
                        }
                        catch
                        {
                        }
                    }
                };
            }
            list.Add(item, parent);
        }

        /// <summary>
        /// A Browse link with no start folder. OpenFiles falls back to the configured default
        /// directory or the user's Documents folder.
        /// </summary>
        private void CreateBrowseHyperlinkItem(RecentPinItemList list, RecentPanelBase parent)
        {
            RecentTextGlyphItemBase item = new RecentHyperlinkItemEx
            {
                Caption = "Przeglądaj…"
            };
            item.ItemClick += delegate (object sender, RecentItemEventArgs e)
            {
                try
                {
                    DeselectItem(e);
                    BeginUpdateBackstageView();
                    OpenFiles(sender);
                }
                finally
                {
                    EndUpdateBackstageView();
                    try
                    {
                        DeselectItem(e);
                    }
                    catch
                    {
                    }
                }
            };
            list.Add(item, parent);
        }

        /// <summary>
        /// The lists are rebuilt only when Clear reports success; otherwise the items shown stay as
        /// they are.
        /// </summary>
        private void CreateClearMruHyperlinkItem(RecentPinItemList list, RecentPanelBase parent)
        {
            RecentTextGlyphItemBase item = new RecentHyperlinkItemEx
            {
                Caption = "Wyczyść listę"
            };
            item.ItemClick += delegate (object sender, RecentItemEventArgs e)
            {
                try
                {
                    DeselectItem(e);
                    if (RecentlyUsedFilesController.Clear())
                    {
                        RefreshItems(null);
                    }
                }
                finally
                {
                    try
                    {
                        DeselectItem(e);
                    }
                    catch
                    {
                    }
                }
            };
            list.Add(item, parent);
        }

        /// <summary>
        /// Re-runs the background detail load for the file items of the list this link was created
        /// in. The request is ignored while an earlier load is still running, because
        /// InjectZipxInformationsToItemsFlag is still set.
        /// </summary>
        private void CreateRefreshMruHyperlinkItem(RecentPinItemList list, RecentPanelBase parent)
        {
            RecentTextGlyphItemBase item = new RecentHyperlinkItemEx
            {
                Caption = "Odśwież listę"
            };
            item.ItemClick += delegate (object sender, RecentItemEventArgs e)
            {
                try
                {
                    DeselectItem(e);

                    InjectZipxInformationsToItems(GetRecentPinItems(list));
                }
                finally
                {
                    try
                    {
                        DeselectItem(e);
                    }
                    catch
                    {
                    }
                }
            };
            list.Add(item, parent);
        }

        /// <summary>
        /// Builds every queued item for all panels from the controller's list. Each file gets one
        /// pin item, queued under the Recent panel and again under each cloud panel whose sync
        /// folder appears in its path. Its directory is queued once as a folder item under the
        /// Computer panel and, for files below a cloud root, under that cloud panel too. After the
        /// loop each tab gets its links, and the background detail load is started for the file
        /// items.
        /// </summary>
        private RecentPinItemList CreateRecentlyUsedPinItems(IRecentlyUsedFilesController recentlyUsedFilesController)
        {
            RecentPinItemList recentPinItemList = new RecentPinItemList();
            // Each lookup returns an empty string when the service's folder is not found. An empty
            // value skips path matching inside the loop and selects the install notice after it.
            string oneDriveFolderPath = GetOneDriveFolderPath();
            string googleDriveFolderPath = GetGoogleDriveFolderPath();
            string dropBoxPath = GetDropBoxPath();
            IList<global::Solmeren.Zipx.IRecentlyUsedFileInfo> recentlyUsedList = recentlyUsedFilesController.GetList(true);
            if (recentlyUsedList.IsNotNull())
            {
                foreach (global::Solmeren.Zipx.IRecentlyUsedFileInfo fileInfo in recentlyUsedList)
                {
                    // Tag carries the file info. Description holds the full path, which the
                    // handlers below use as the file's key.
                    RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo> item = new RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>(fileInfo)
                    {
                        Caption = fileInfo.FileName,
                        Description = fileInfo.FilePath,
                        ShowDescription = true,
                        Glyph = global::Legislator.BackstageViewControls.Properties.Resources.LegislatorFile32,
                        PinButtonChecked = fileInfo.Pinned
                    };
                    item.ItemPressed += delegate (object sender, RecentItemEventArgs e)
                    {
                        // A right-button press shows the file selected in Explorer and sets the
                        // flag so the following click does not open it. For example, the
                        // Description C:\Docs\act.zipx gives the argument
                        // /select,"C:\Docs\act.zipx".
                        if (Control.MouseButtons == MouseButtons.Right)
                        {
                            MouseButtonsRight = true;
                            string arg = string.Format("/select,\"{0}\"", (e.Item as RecentPinItem).Description);
                            Process.Start("Explorer.exe", arg);
                        }
                        else
                        {
                            MouseButtonsRight = false;
                        }
                    };
                    item.ItemClick += delegate (object sender, RecentItemEventArgs e)
                    {
                        try
                        {
                            // Before the open is raised, ModifyDate is stamped with the current
                            // time and the entry is re-appended. The raised event carries the path
                            // taken from Description, not from the tag.
                            if (!MouseButtonsRight)
                            {
                                global::Solmeren.Zipx.IRecentlyUsedFileInfo info = (e.Item as RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>).Tag;
                                if (info.IsNotNull())
                                {
                                    info.ModifyDate = DateTime.Now;
                                    recentlyUsedFilesController.Append(info, false);
                                }
                                DeselectItem(e);
                                BeginUpdateBackstageView();
                                RecentlyUsedFilesController.RaiseRecentlyUsedClick(sender, new FileNameEventArgs((e.Item as RecentPinItem).Description));
                            }
                        }
                        finally
                        {
                            EndUpdateBackstageView();
                        }
                    };
                    item.PinButtonCheckedChanged += delegate (object sender, RecentItemEventArgs e)
                    {
                        // The info to change is looked up in the list the items were built from,
                        // by matching its FilePath to the item's Description. The first match gets
                        // the new pin state and is appended back to the controller.
                        global::Solmeren.Zipx.IRecentlyUsedFileInfo recentlyUsedFileInfo = recentlyUsedList.Where((global::Solmeren.Zipx.IRecentlyUsedFileInfo x) => x.FilePath == (e.Item as RecentPinItem).Description).FirstOrDefault();
                        if (recentlyUsedFileInfo.IsNotNull())
                        {
                            recentlyUsedFileInfo.Pinned = (e.Item as RecentPinItem).PinButtonChecked;
                            recentlyUsedFilesController.Append(recentlyUsedFileInfo, false);
                        }
                        RecentlyUsedFilesController.RaiseRecentlyUsedPinButtonCheckedChanged(sender, new PinedEventArgs(recentlyUsedFileInfo.FilePath, recentlyUsedFileInfo.Pinned));
                    };
                    // The file item is queued under the Recent panel first. The same item object
                    // may be queued again below for the cloud panels.
                    recentPinItemList.Add(item, recentlyUsedTabItem.TabPanel);
                    string dir = Path.GetDirectoryName(fileInfo.FilePath);
                    // Counts the folder items already queued for the Computer panel with this
                    // directory, so files that share a folder produce one entry. Example:
                    // C:\A\x.zipx and C:\A\y.zipx both give C:\A. The first file adds a folder
                    // item captioned A; for the second the count is 1, so nothing is added.
                    int computerFolderCount = (from x in recentPinItemList.Where((RecentPinItemListItem x) => x.TabPanel == computerTabItem.TabPanel).Select((RecentPinItemListItem x) => x.Item).Where((RecentTextGlyphItemBase x) => x is RecentPinItem && (x as RecentPinItem).Description == dir)
                                               select x).Count();
                    if (computerFolderCount == 0)
                    {
                        string folderName = new DirectoryInfo(dir).Name;
                        // A few common English folder names are replaced with localized captions.
                        // Any other name is shown as is, and Description keeps the real path.
                        if (folderName == "Documents")
                        {
                            folderName = "Dokumenty";
                        }
                        if (folderName == "Desktop")
                        {
                            folderName = "Pulpit";
                        }
                        if (folderName == "Downloads")
                        {
                            folderName = "Pobrane";
                        }
                        if (folderName == "Pictures")
                        {
                            folderName = "Obrazy";
                        }
                        RecentPinItem folderItem = new RecentPinItem
                        {
                            Caption = folderName,
                            Description = dir,
                            ShowDescription = true,
                            Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Open16
                        };
                        // Opens the folder in Explorer. The path is quoted so that a path with
                        // spaces stays one argument. Deselect runs even if Explorer cannot be
                        // started.
                        folderItem.ItemClick += delegate (object sender, RecentItemEventArgs e)
                        {
                            try
                            {
                                Process.Start("explorer.exe", "\"" + (e.Item as RecentPinItem).Description + "\"");
                            }
                            finally
                            {
                                DeselectItem(e);
                            }
                        };

                        recentPinItemList.Add(folderItem, computerTabItem.TabPanel);
                    }
                    if (oneDriveFolderPath.IsNotNullOrEmpty() && fileInfo.FilePath.ToLower().Contains(oneDriveFolderPath.ToLower()))
                    {
                        string oneDriveDir = Path.GetDirectoryName(fileInfo.FilePath);
                        if (!oneDriveDir.Equals(oneDriveFolderPath))
                        {
                            int oneDriveFolderCount = (from x in recentPinItemList.Where((RecentPinItemListItem x) => x.TabPanel == oneDriveTabItem.TabPanel).Select((RecentPinItemListItem x) => x.Item).Where((RecentTextGlyphItemBase x) => x is RecentPinItem && (x as RecentPinItem).Description == oneDriveDir)
                                                       select x).Count();
                            if (oneDriveFolderCount == 0)
                            {
                                string oneDriveFolderName = new DirectoryInfo(dir).Name;
                                RecentPinItem oneDriveFolderItem = new RecentPinItem
                                {
                                    Caption = oneDriveFolderName,
                                    Description = oneDriveDir,
                                    ShowDescription = true,
                                    Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Open16
                                };
                                oneDriveFolderItem.ItemClick += delegate (object sender, RecentItemEventArgs e)
                                {
                                    try
                                    {
                                        Process.Start("explorer.exe", "\"" + (e.Item as RecentPinItem).Description + "\"");
                                    }
                                    finally
                                    {
                                        DeselectItem(e);
                                    }
                                };

                                recentPinItemList.Add(oneDriveFolderItem, oneDriveTabItem.TabPanel);
                            }
                        }
                        // The same file item is queued for the OneDrive panel as well.
                        // GetRecentPinItems later collapses such repeats with Distinct.
                        recentPinItemList.Add(item, oneDriveTabItem.TabPanel);
                    }
                    // Same rules as for OneDrive: containment ignoring case, an exact root check,
                    // one folder item per directory, and the file item queued again under this
                    // panel.
                    if (googleDriveFolderPath.IsNotNullOrEmpty() && fileInfo.FilePath.ToLower().Contains(googleDriveFolderPath.ToLower()))
                    {
                        string googleDriveDir = Path.GetDirectoryName(fileInfo.FilePath);
                        if (!googleDriveDir.Equals(googleDriveFolderPath))
                        {
                            int googleDriveFolderCount = (from x in recentPinItemList.Where((RecentPinItemListItem x) => x.TabPanel == googleDriveTabItem.TabPanel).Select((RecentPinItemListItem x) => x.Item).Where((RecentTextGlyphItemBase x) => x is RecentPinItem && (x as RecentPinItem).Description == googleDriveDir)
                                                          select x).Count();
                            if (googleDriveFolderCount == 0)
                            {
                                string googleDriveFolderName = new DirectoryInfo(dir).Name;
                                RecentPinItem googleDriveFolderItem = new RecentPinItem
                                {
                                    Caption = googleDriveFolderName,
                                    Description = googleDriveDir,
                                    ShowDescription = true,
                                    Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Open16
                                };
                                googleDriveFolderItem.ItemClick += delegate (object sender, RecentItemEventArgs e)
                                {
                                    try
                                    {
                                        Process.Start("explorer.exe", "\"" + (e.Item as RecentPinItem).Description + "\"");
                                    }
                                    finally
                                    {
                                        DeselectItem(e);
                                    }
                                };

                                recentPinItemList.Add(googleDriveFolderItem, googleDriveTabItem.TabPanel);
                            }
                        }
                        recentPinItemList.Add(item, googleDriveTabItem.TabPanel);
                    }
                    // Same rules for the Dropbox folder: containment ignoring case, an exact root
                    // check, one folder item per directory, and the file item queued again for
                    // this panel.
                    if (dropBoxPath.IsNotNullOrEmpty() && fileInfo.FilePath.ToLower().Contains(dropBoxPath.ToLower()))
                    {
                        string dropBoxDir = Path.GetDirectoryName(fileInfo.FilePath);
                        if (!dropBoxDir.Equals(dropBoxPath))
                        {
                            int dropBoxFolderCount = (from x in recentPinItemList.Where((RecentPinItemListItem x) => x.TabPanel == dropBoxTabItem.TabPanel).Select((RecentPinItemListItem x) => x.Item).Where((RecentTextGlyphItemBase x) => x is RecentPinItem && (x as RecentPinItem).Description == dropBoxDir)
                                                      select x).Count();
                            if (dropBoxFolderCount == 0)
                            {
                                string dropBoxFolderName = new DirectoryInfo(dir).Name;
                                RecentPinItem dropBoxFolderItem = new RecentPinItem
                                {
                                    Caption = dropBoxFolderName,
                                    Description = dropBoxDir,
                                    ShowDescription = true,
                                    Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Open16
                                };
                                dropBoxFolderItem.ItemClick += delegate (object sender, RecentItemEventArgs e)
                                {
                                    try
                                    {
                                        Process.Start("explorer.exe", "\"" + (e.Item as RecentPinItem).Description + "\"");
                                    }
                                    finally
                                    {
                                        DeselectItem(e);
                                    }
                                };

                                recentPinItemList.Add(dropBoxFolderItem, dropBoxTabItem.TabPanel);
                            }
                        }
                        recentPinItemList.Add(item, dropBoxTabItem.TabPanel);
                    }
                }
            }
            // Links are queued after all files. Each cloud tab ends either with a not-found notice
            // plus an install link, or with a Browse link that opens the file dialog in the sync
            // folder plus a link to the service's web site.
            CreateBrowseHyperlinkItem(recentPinItemList, computerTabItem.TabPanel);
            if (oneDriveFolderPath.IsNullOrEmpty())
            {
                CreateLabelItem(recentPinItemList, oneDriveTabItem.TabPanel, "Nie znaleziono folderu OneDrive! Zainstaluj oprogramowanie ze strony https://onedrive.live.com", global::Legislator.BackstageViewControls.Properties.Resources.suggestion_32x32);
                CreateBrowseHyperlinkItem(recentPinItemList, oneDriveTabItem.TabPanel, "https://onedrive.live.com/about/pl-PL/download/", "Zainstaluj");
            }
            else
            {
                CreateBrowseHyperlinkItem(recentPinItemList, oneDriveTabItem.TabPanel, oneDriveFolderPath, null, showDialog: true);
                CreateBrowseHyperlinkItem(recentPinItemList, oneDriveTabItem.TabPanel, "https://onedrive.live.com", "Odwiedź OneDrive w sieci");
            }
            if (googleDriveFolderPath.IsNullOrEmpty())
            {
                CreateLabelItem(recentPinItemList, googleDriveTabItem.TabPanel, "Nie znaleziono folderu Google Drive! Zainstaluj oprogramowanie ze strony https://www.google.com/drive/download/", global::Legislator.BackstageViewControls.Properties.Resources.suggestion_32x32);
                CreateBrowseHyperlinkItem(recentPinItemList, googleDriveTabItem.TabPanel, "https://www.google.com/drive/download/", "Zainstaluj");
            }
            else
            {
                CreateBrowseHyperlinkItem(recentPinItemList, googleDriveTabItem.TabPanel, googleDriveFolderPath, null, showDialog: true);
                CreateBrowseHyperlinkItem(recentPinItemList, googleDriveTabItem.TabPanel, "https://drive.google.com", "Odwiedź Dysk Google w sieci");
            }
            if (dropBoxPath.IsNullOrEmpty())
            {
                CreateLabelItem(recentPinItemList, dropBoxTabItem.TabPanel, "Nie znaleziono folderu DropBox! Zainstaluj oprogramowanie ze strony https://www.dropbox.com/install", global::Legislator.BackstageViewControls.Properties.Resources.suggestion_32x32);
                CreateBrowseHyperlinkItem(recentPinItemList, dropBoxTabItem.TabPanel, "https://www.dropbox.com/install", "Zainstaluj");
            }
            else
            {
                CreateBrowseHyperlinkItem(recentPinItemList, dropBoxTabItem.TabPanel, dropBoxPath, null, showDialog: true);
                CreateBrowseHyperlinkItem(recentPinItemList, dropBoxTabItem.TabPanel, "https://www.dropbox.com", "Otwórz DropBox.com");
            }
            // Starts the background detail load. InjectZipxInformationsToItemsCompleted later
            // gives the items their captions and tooltips. The list is returned before that load
            // finishes.
            InjectZipxInformationsToItems(GetRecentPinItems(recentPinItemList));
            return recentPinItemList;
        }

        /// <summary>
        /// Picks the file items, the only items typed with IRecentlyUsedFileInfo, from the queued
        /// entries. Distinct is needed because one file item is queued for the Recent panel and
        /// once more for each cloud panel its path falls under.
        /// </summary>
        private RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] GetRecentPinItems(RecentPinItemList list)
        {
            return (from x in list.Select((RecentPinItemListItem x) => x.Item).Where((RecentTextGlyphItemBase x) => x is RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>).Cast<RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>>().Distinct()
                    select x).ToArray();
        }

        /// <summary>
        /// Guards against overlapping background loads. It is set when a load starts and cleared
        /// inside the continuation's SafeInvoke call, so any call made in between returns at once.
        /// </summary>
        private bool InjectZipxInformationsToItemsFlag;

        /// <summary>
        /// Runs DoInjectZipxInformationsToItems on a task that is created unstarted, with the item
        /// array as its state. The continuation is attached while the task is still unstarted. On a
        /// fault it logs the exception; otherwise it applies the results through
        /// InjectZipxInformationsToItemsCompleted. In either case it then makes the control
        /// visible, refreshes it and clears the guard. These control updates go through SafeInvoke
        /// because the continuation may run on a thread-pool thread.
        /// </summary>
        private void InjectZipxInformationsToItems(RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] e)
        {
            if (InjectZipxInformationsToItemsFlag)
            {
                return;
            }
            InjectZipxInformationsToItemsFlag = true;
            base.Visible = false;
            Task task = InjectZipxInformationsToItemsAsync(e);
            task.ContinueWith(delegate (Task t)
            {
                // t.Exception is an AggregateException wrapping whatever escaped the background
                // work. It is logged and the item update is skipped.
                if (t.Exception.IsNotNull())
                {
                    LogFileController.LogException(t.Exception);
                }
                else if ((t.AsyncState as RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[]).IsNotNull())
                {
                    this.SafeInvoke(delegate (RecentlyUsedRecentItemControl c)
                    {
                        c.InjectZipxInformationsToItemsCompleted(e);
                    });
                }
                this.SafeInvoke(delegate (RecentlyUsedRecentItemControl c)
                {
                    c.Visible = true;
                    c.Refresh(true);
                    c.InjectZipxInformationsToItemsFlag = false;
                });
            });
            // The task from InjectZipxInformationsToItemsAsync is built with new Task and not
            // started, so it is still Created here. The check keeps it from being started twice.
            if (task.Status == TaskStatus.Created)
            {
                task.Start();
            }
        }

        /// <summary>
        /// Shows a multi-select file dialog limited to .zipx files and raises RecentlyUsedClick
        /// once for each chosen file. The start folder comes from the argument, then the configured
        /// default directory, then the user's Documents folder.
        /// </summary>
        private void OpenFiles(object sender, string initialDirectory = null)
        {
            try
            {
                if (initialDirectory.IsNullOrEmpty())
                {
                    // The configured directory is reached through a chain of controllers. Any
                    // exception along that chain is ignored and simply leads to the next fallback.
                    initialDirectory = MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
                }
            }
            catch
            {
            }
            if (initialDirectory.IsNullOrEmpty())
            {
                initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            using (OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx",
                InitialDirectory = initialDirectory,
                Title = "Otwórz plik aktu prawnego",
                Multiselect = true
            })
            {
                if (openFileDialog.ShowDialog(openFileDialog.MainForm()) == DialogResult.OK)
                {
                    string[] fileNames = openFileDialog.FileNames;
                    foreach (string fileName in fileNames)
                    {
                        // DoEvents lets pending window messages run between the requests for
                        // successive files.
                        RecentlyUsedFilesController.RaiseRecentlyUsedClick(sender, new FileNameEventArgs(fileName));
                        Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Returns an unstarted task. The array is passed as the task's state and read back from
        /// obj; the continuation checks the same object through AsyncState.
        /// </summary>
        private Task InjectZipxInformationsToItemsAsync(RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] e)
        {
            return new Task(delegate (object obj)
            {
                RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] items = obj as RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[];
                DoInjectZipxInformationsToItems(items);
            }, e);
        }

        /// <summary>
        /// Called through SafeInvoke after the background load. Inside one backstage update it
        /// rewrites each item's caption, tooltip and glyph, saves the tags of all items through the
        /// controller, then shows the items. Null or empty input changes nothing and saves nothing.
        /// </summary>
        private RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] InjectZipxInformationsToItemsCompleted(RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] items)
        {
            try
            {
                BeginUpdateBackstageView();
                if (items.IsNotNull() && items.Count() > 0)
                {
                    items.ToList().ForEach(delegate (RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo> x)
                    {
                        UpdateRecentPinItem(x);
                    });
                    RecentlyUsedFilesController.Save(items.Select((RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo> x) => x.Tag).ToList());
                    items.ToList().ForEach(delegate (RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo> x)
                    {
                        x.Visible = true;
                    });
                }
            }
            finally
            {
                EndUpdateBackstageView();
            }
            return items;
        }

        /// <summary>
        /// Builds an HTML super tooltip and sets the caption, color and glyph from the tag's flags.
        /// A password-protected file shows only a protected marker and keeps its caption. Otherwise
        /// the caption becomes the title, and markers are appended in a fixed order, each after two
        /// line breaks.
        /// </summary>
        private void UpdateRecentPinItem(RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo> e)
        {
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                if (!e.Tag.HasPassword)
                {
                    e.Caption = e.Tag.Title;
                    stringBuilder.Append(e.Tag.Title);
                    if (e.Tag.IsTrackingChanges)
                    {
                        stringBuilder.Append("<br><br>");
                        stringBuilder.Append("<color=DarkGreen><b>[TRYB ŚLEDZENIA ZMIAN]</b></color>");
                        e.ItemColor = System.Drawing.Color.DarkGreen;
                    }
                    // Signed decides the color: the signed hex color is set here, and the later
                    // consolidation and amendment colors apply only when the file is not signed.
                    // Example: a signed consolidated text gets the signed caption prefix, the
                    // signed color, and both the signed and the consolidated markers in its
                    // tooltip.
                    if (e.Tag.IsSigned)
                    {
                        stringBuilder.Append("<br><br>");
                        stringBuilder.Append("<color=red><b>[PODPISANY]</b></color>");
                        if (e.Tag.HasInitials)
                        {
                            stringBuilder.Append("<color=DarkGreen><b>[PARAFOWANY]</b></color>");
                        }
                        e.Caption = "[PODPISANY] " + e.Caption;
                        e.ItemColor = "#B73E3E".FromHex();
                    }
                    // The blocked prefix is added only when the signed prefix is not, so a caption
                    // carries at most one prefix.
                    if (e.Tag.IsBlocked)
                    {
                        stringBuilder.Append("<br><br>");
                        stringBuilder.Append("<b>[ZABLOKOWANY]</b>");
                        if (!e.Tag.IsSigned)
                        {
                            e.Caption = "[ZABLOKOWANY] " + e.Caption;
                        }
                    }
                    // Consolidation, amendment and budget amendment are exclusive and are checked
                    // in that order. The budget case adds a marker but changes no color.
                    if (e.Tag.IsConsolidation)
                    {
                        stringBuilder.Append("<br><br>");
                        stringBuilder.Append("<color=DarkViolet><b>[TEKST JEDNOLITY]</b></color>");
                        if (!e.Tag.IsSigned)
                        {
                            e.ItemColor = System.Drawing.Color.DarkViolet;
                        }
                    }
                    else if (e.Tag.IsAmendment)
                    {
                        stringBuilder.Append("<br><br>");
                        stringBuilder.Append("<color=DarkBlue><b>[AKT ZMIENIAJĄCY]</b></color>");
                        if (!e.Tag.IsSigned)
                        {
                            e.ItemColor = System.Drawing.Color.DarkBlue;
                        }
                    }
                    else if (e.Tag.IsBestiaAmendment)
                    {
                        stringBuilder.Append("<br><br>");
                        stringBuilder.Append("<color=DarkGreen><b>[ZMIANA BUDŻETU]</b></color>");
                    }
                    // Adds the creation date, creator, last modifier, modification date and last
                    // access time, formatted by the extension helpers.
                    stringBuilder.AppendFormat("<br><br>Akt prawny utworzony  <b>{0}</b> przez <b>{1}</b> ostatnio modyfikowany przez <b>{2}</b> dnia <b>{3}</b>.<br><br>Data ostatniego dostępu do pliku: <b>{4}</b>", e.Tag.Created.ToShortDateTimeStringPL(), e.Tag.Creator.GetUserName(), e.Tag.Modifier.GetUserName(), e.Tag.ModifyDate.ToShortDateTimeStringPL(), e.Tag.LastAccessTime.ToShortDateTimeStringPL());
                }
                else
                {
                    stringBuilder.Append("<b>[ZABEZPIECZONY HASŁEM]</b>");
                }
            }
            catch
            {
            }
            // Any exception while building the text is ignored. The tooltip then shows whatever
            // had been appended, and caption and color changes made before the failure stay.
            System.Drawing.Image image = global::Legislator.BackstageViewControls.Properties.Resources.LegislatorFile32;
            // Either magic flag switches both the tooltip image and the item glyph to the
            // alternate file icon.
            if (e.Tag.IsMagic || e.Tag.IsMagicGov)
            {
                image = global::Legislator.BackstageViewControls.Properties.Resources.LegislatorMagicFile32;
            }
            // A new SuperToolTip replaces any earlier one, so repeated refreshes do not stack
            // tooltip entries.
            e.SuperTip = new SuperToolTip();
            e.SuperTip.Items.AddTitle(e.Tag.FileName);
            e.SuperTip.Items.AddSeparator();
            e.SuperTip.Items.Add(new ToolTipItem
            {
                Text = stringBuilder.ToString(),
                AllowHtmlText = DefaultBoolean.True,
                Image = image
            });
            e.Glyph = image;
        }

        /// <summary>
        /// Runs on the background task. For each item whose tag is non-null and whose file exists,
        /// a RecentlyUsedFileInfoController is created and disposed for that file and asked for the
        /// file's info. A failure on one item is logged and the loop moves on; failures of the
        /// logger itself are ignored. The same array is returned.
        /// </summary>
        private RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] DoInjectZipxInformationsToItems(RecentPinItem<global::Solmeren.Zipx.IRecentlyUsedFileInfo>[] items)
        {
            bool anyTitleMissing = false;
            try
            {
                if (items.IsNotNull())
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        try
                        {
                            global::Solmeren.Zipx.IRecentlyUsedFileInfo recentlyUsedFileInfo = items[i].Tag;
                            if (recentlyUsedFileInfo.IsNotNull() && recentlyUsedFileInfo.FilePath.FileExists())
                            {
                                if (!anyTitleMissing && recentlyUsedFileInfo.Title.IsNullOrEmpty())
                                {
                                    anyTitleMissing = true;
                                }
                                using (global::Solmeren.Zipx.RecentlyUsedFileInfoController recentlyUsedFileInfoController = new global::Solmeren.Zipx.RecentlyUsedFileInfoController())
                                {
                                    recentlyUsedFileInfo = recentlyUsedFileInfoController.GetRecentlyUsedFileInfo(recentlyUsedFileInfo);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            try
                            {
                                LogFileController.LogException(exception);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception exception2)
            {
                try
                {
                    LogFileController.LogException(exception2);
                }
                catch
                {
                }
            }
            return items;
        }

        /// <summary>
        /// The Recent tab becomes the selected tab, so the page opens on it. SelectRecentlyUsedTab
        /// selects it again by name.
        /// </summary>
        private void CreateRecentlyUsedTabItem()
        {
            recentlyUsedTabItem = new LegislatorRecentTabItem
            {
                Name = "recentlyUsedTabItem",
                Caption = "Ostatnie",
                Glyph = global::Legislator.BackstageViewControls.Properties.Resources.RecentlyUsed32
            };
            base.MainPanel.Items.Add(recentlyUsedTabItem);
            base.SelectedTab = recentlyUsedTabItem;
        }

        /// <summary>
        /// Tries, in order: the UserFolder value under HKCU Software\Microsoft\OneDrive; then the
        /// UserFolder of each account subkey, until one is non-empty; then the OneDrive folder
        /// inside the user profile, if it exists on disk. Otherwise it returns an empty string.
        /// Registry.GetValue returns null when the key is missing, which the non-empty check also
        /// handles, and other registry failures just move on to the next source.
        /// </summary>
        private string GetOneDriveFolderPath()
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string result = ((!folderPath.IsNotNullOrEmpty()) ? string.Empty : Path.Combine(folderPath, "OneDrive"));
            try
            {
                string text = (string)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\OneDrive", "UserFolder", string.Empty);
                if (text.IsNotNullOrEmpty())
                {
                    return text;
                }
            }
            catch
            {
            }
            try
            {
                string name = "Software\\Microsoft\\OneDrive\\Accounts";
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(name);
                if (registryKey.IsNotNull())
                {
                    string[] subKeyNames = registryKey.GetSubKeyNames();
                    foreach (string accountName in subKeyNames)
                    {
                        string userFolder = (string)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\" + name + "\\" + accountName, "UserFolder", string.Empty);
                        if (userFolder.IsNotNullOrEmpty())
                        {
                            return userFolder;
                        }
                    }
                }
            }
            catch
            {
            }
            if (result.DirectoryExists())
            {
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the sync client's SQLite configuration database in one of two folders under local
        /// application data and reads local_sync_root_path from its data table. Any failure,
        /// including the exceptions thrown here for a missing database or an empty value, ends in
        /// an empty string.
        /// </summary>
        private string GetGoogleDriveFolderPath()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string text = "sync_config.db";
                // Keeps the first candidate relative path that exists and turns it into a full
                // path. Null means neither candidate exists.
                string databasePath = (from p in new string[2]
                {
                      "Google\\Drive\\" + text,
                      "Google\\Drive\\user_default\\" + text
                }

                            where File.Exists(Path.Combine(path, p))
                            select p

                            into p
                            select Path.Combine(path, p)).FirstOrDefault<string>();
                if (databasePath.IsNull())
                {
                    throw new FileNotFoundException("Cannot find Google Drive sync database", text);
                }
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection($"Data Source='{databasePath}';Version=3;New=False;Compress=True;"))
                {
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand("select * from data where entry_key='local_sync_root_path'", sQLiteConnection))
                    {
                        sQLiteConnection.Open();
                        DbDataReader dbDataReader = sQLiteCommand.ExecuteReader();
                        // Only the first row is read. If no row matches, reading the column throws
                        // and the catch returns an empty string.
                        dbDataReader.Read();
                        string syncRootPath = dbDataReader["data_value"]?.ToString();
                        if (string.IsNullOrWhiteSpace(syncRootPath))
                        {
                            throw new InvalidDataException("Cannot read 'local_sync_root_path' from Google Drive configuration db");
                        }
                        if (syncRootPath.StartsWith("\\\\?\\"))
                        {
                            syncRootPath = syncRootPath.Substring("\\\\?\\".Length);
                        }
                        return syncRootPath;
                    }
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads Dropbox's info.json from local application data and returns the personal account's
        /// path. A missing file or a null result gives an empty string, and a failure while
        /// reading, parsing or accessing the personal section is caught and also gives an empty
        /// string.
        /// </summary>
        private string GetDropBoxPath()
        {
            try
            {
                string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dropbox\\info.json");
                if (text.FileExists())
                {
                    DropBoxConfig dropBoxConfig = File.ReadAllText(text).DeserializeObject<DropBoxConfig>();
                    if (dropBoxConfig.IsNotNull())
                    {
                        return dropBoxConfig.personal.path;
                    }
                }
            }
            catch (Exception x)
            {
                x.IsNotNull();
            }
            return string.Empty;
        }
    }
}
