/*
 * Builds the startup backstage page as a column of tabs, and fills each tab with either an
 * embedded browser page or clickable pin and label items. The constructor stores the injected
 * controllers, prepares the browser component and calls LoadData. LoadData reads the license info
 * and then calls one builder per tab in display order. Free installs skip the paid-only tabs and
 * items, and the personalization tab needs a stored admin password. Browser tabs send every
 * navigation through one handler that cancels it, hands it to an external program or lets it load,
 * and they re-run a skin-specific page script after each load and on every skin change.
 */
using Solmeren.Common.Extensions;
using Solmeren.Extensions.Json;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Controls;
using Legislator.BackstageViewControls.ContainersControls;
using Legislator.BackstageViewControls.Extensions;
using Legislator.BackstageViewControls.Properties;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// Startup content for the backstage view. It fills its parent without a title or border, and
    /// all its tabs and items are created in code by the builders below.
    /// </summary>
    internal class StartupRecentItemControl : LegislatorRecentItemControl
    {
        #region Properties

        /// <summary>
        /// Refreshed on every LoadData call. MostNeededTabItem reads its Text and Active values, so
        /// it must be set before that builder runs.
        /// </summary>
        public IStartupControllerLicenseInfo LicenseInfo { get; private set; }
        /// <summary>
        /// Main source of actions and data. Most pin clicks raise one of its events, and it
        /// supplies the title, assembly text, license info and update state.
        /// </summary>
        public IStartupControllerSingleton StartupController { get; }
        /// <summary>
        /// Creates every embedded browser, and the constructor asks it once to fix the browser
        /// version.
        /// </summary>
        public IFixWebBrowserControllerSingleton FixWebBrowserController { get; }
        /// <summary>
        /// Not injected on its own: the constructor copies it from the startup controller. The
        /// free-version flag, default tab, browser hand-off setting, temp directory and institution
        /// data are all read through it.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }
        public ITemplatesControllerSingleton TemplatesController { get; private set; }
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }
        /// <summary>
        /// Its LogFileController receives the exceptions caught in the browser handlers and style
        /// handler.
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        public IPersonalizationOptionsContainerControl PersonalizationOptionsContainerControl { get; private set; }
        /// <summary>
        /// Used only by the options pin, to select the common options page inside the backstage
        /// options tab.
        /// </summary>
        public IOptionsContentControlController OptionsControlController { get; }
        public IShowHelpFormController ShowHelpFormController { get; }
        public ISendNotificationController SendNotificationController { get; }
        public IShowNotificationsListFormController ShowNotificationsListFormController { get; }
        public ITemplateFilesControllerSingleton TemplateFilesController { get; }
        public IShowFaqFormController ShowFaqFormController { get; }

        #endregion

        #region Ctors

        /// <summary>
        /// Holds the application-wide default look-and-feel object, so reading ActiveSkinName
        /// inside an event handler gives the skin current at that moment, not the one at
        /// construction.
        /// </summary>
        private UserLookAndFeel skin = UserLookAndFeel.Default;

        /// <summary>
        /// Chains to the private constructor for layout first, then stores the dependencies and
        /// builds all content.
        /// </summary>
        public StartupRecentItemControl(
            IStartupControllerSingleton startupController,
            IFixWebBrowserControllerSingleton fixBrowser,
            ITemplatesControllerSingleton templatesController,
            IZipxConfigurationControllerSingleton zipxConfigurationController,
            IMessageBoxControllerSingleton messageBoxController,
            IPersonalizationOptionsContainerControl personalizationOptionsContainerControl,
            IOptionsContentControlController optionsControlController,
            IShowNotificationsListFormController showNotificationsListFormController,
            IShowHelpFormController showHelpFormController,
            ISendNotificationController sendNotificationController,
            ITemplateFilesControllerSingleton templateFilesController,
            IShowFaqFormController showFaqFormController)
            : this()
        {
            // In the designer no controllers are assigned and no tabs are built, so only the
            // layout from the private constructor is shown.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            StartupController = startupController;
            // Taken from the startup controller rather than injected, so both read the same config
            // object.
            ConfigFileController = startupController.ConfigFileController;
            ZipxConfigurationController = zipxConfigurationController;
            TemplatesController = templatesController;
            MessageBoxController = messageBoxController;
            PersonalizationOptionsContainerControl = personalizationOptionsContainerControl;
            OptionsControlController = optionsControlController;

            ShowNotificationsListFormController = showNotificationsListFormController;
            ShowHelpFormController = showHelpFormController;
            SendNotificationController = sendNotificationController;
            TemplateFilesController = templateFilesController;
            ShowFaqFormController = showFaqFormController;

            FixWebBrowserController = fixBrowser;
            // Runs before LoadData, so the browser setup is done before any of the three browser
            // tabs is created.
            FixWebBrowserController.FixBrowserVersion();

            // Builds every tab now, so the control is complete when construction ends.
            LoadData();
        }

        /// <summary>
        /// Layout-only constructor used by the designer and by the public constructor: no caption,
        /// fills the parent, no border, and 20 pixels of left padding on the main panel.
        /// </summary>
        private StartupRecentItemControl()
        {
            ShowTitle = false;
            Dock = DockStyle.Fill;
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            MainPanel.PanelPadding = new Padding(20, 0, 0, 0);
            HeightMargin = 70;
        }

        #endregion

        #region Data loading

        /// <summary>
        /// Each builder appends to MainPanel.Items, so tabs appear in the order of the calls below.
        /// License info is fetched first because MostNeededTabItem reads it.
        /// </summary>
        public override void LoadData()
        {
            // Repeated here because LoadData is public and can be called apart from the
            // constructor.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // Fetched on each call, so a rebuild shows the current license state.
            LicenseInfo = StartupController.GetLicenseInfo();

            NewsTabItem();
            VersionTabItem();
            MeltazaGovTabItem();
            MostNeededTabItem();
            ModulesTabItem();
            UpdatesTabItem();
            // The support tab exists only in the paid version. Free installs go from the updates
            // tab straight to personalization.
            if (!ConfigFileController.ConfigFile.Register.IsFreeVersion)
            {
                KnowledgebaseTabItem();
            }
            // Adds itself only when an admin password is configured, and places its own separator
            // before it.
            PersonalizationTabItem();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Turns a tab into a full-size browser host. It strips the tab panel's caption and
        /// spacing, adds a container item for the browser, and attaches handlers for skin scripts,
        /// navigation routing and reload on click. Every caller in this class passes only the tab
        /// and URL, so internalBrowser is true and manageContent is null.
        /// </summary>
        private void AddBrowserToTab(RecentTabItem tab, string url, bool internalBrowser = true, Action<IBrowser> manageContent = null)
        {
            // p rezentacja contenera pól w zakładce

            tab.TabPanel.ShowCaption = false;
            // Zero padding and indents let the browser take the whole panel area.
            tab.TabPanel.PanelPadding = new Padding(0);
            tab.TabPanel.IndentBetweenItems = 0;
            tab.TabPanel.CaptionToContentIndent = 0;
            tab.TabPanel.MovePinnedItemsUp = false;

            // Scrolling is switched off on the container itself.
            var container = new RecentControlItemControlContainer()
            {
                AutoScroll = false
            };
            container.VerticalScroll.Visible = false;
            // The container is added to this control's own Controls collection and is also
            // assigned to the item below.
            Controls.Add(container);

            // The item name comes from the tab name; for the news tab it becomes
            // newsTabItemContainerControl.
            var browserContainerItem = new RecentControlContainerItem()
            {
                ControlContainer = container,
                SuperTip = null,
                Name = tab.Name + "ContainerControl",
                Padding = new Padding(0),
                Margin = new Padding(0),
            };

            tab.TabPanel.Items.Add(browserContainerItem);

            // A failure while creating the browser or attaching its handlers is logged, and the
            // tab keeps its empty container item.
            try
            {
                // The tag carries the URL and the internal-browser flag. The click handler later
                // looks for a WebBrowserTag on browser.Tag to get the URL to reload.
                var browser = FixWebBrowserController.CreateBrowser(new WebBrowserTag()
                {
                    InternalBrowser = internalBrowser,
                    Url = url
                });
                // After each page load, calls a page script chosen by the current skin name. Any
                // skin not listed falls back to the plain InitializeBrowser script. Script errors
                // are logged and go no further.
                browser.DocumentCompleted += (sender, e) =>
                {
                    try
                    {
                        // The sender is the browser that finished loading. The null check skips a
                        // sender that is not an IBrowser.
                        var tabItem = sender as IBrowser;
                        if (tabItem.IsNotNull())
                        {
                            if (skin.ActiveSkinName.Equals("Office 2016 Black"))
                            {
                                tabItem.InvokeScript("InitializeBrowser_Office2016Black");
                            }
                            else if (skin.ActiveSkinName.Equals("Office 2016 Dark"))
                            {
                                tabItem.InvokeScript("InitializeBrowser_Office2016Dark");
                            }
                            else if (skin.ActiveSkinName.Equals("Office 2013 Dark Gray"))
                            {
                                tabItem.InvokeScript("InitializeBrowser_Office2013Dark");
                            }
                            else if (skin.ActiveSkinName.Equals("Office 2013 Light Gray"))
                            {
                                tabItem.InvokeScript("InitializeBrowser_Office2013LightDark");
                            }
                            else if (skin.ActiveSkinName.Equals("Office 2013"))
                            {
                                tabItem.InvokeScript("InitializeBrowser_Office2013");
                            }
                            else
                            {
                                tabItem.InvokeScript("InitializeBrowser");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxController.LogFileController.LogException(ex);
                    }
                };

                //Certain content should not be redirected to IE
                browser.Navigated += (sender, e) => (sender as IBrowser).AllowNavigation = true;
                // Decides each navigation: cancel it, hand the link to an external program, or let
                // it load in place. The checks run in order and the first match wins. Any
                // exception cancels the navigation and is logged.
                browser.Navigating += (sender, e) =>
                {
                    try
                    {
                        // A navigation without a URL is always cancelled.
                        if (e.Url.IsNull())
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Matched against the lowered URL, so case does not matter. The sentinel
                        // link is cancelled. If the news tab was the configured default, the
                        // default becomes the most-needed tab, and that tab is selected at once.
                        if (e.Url.ToString().ToLower().Contains("http://dontshowagain"))
                        {
                            e.Cancel = true;
                            if (ConfigFileController.ConfigFile.EditorSettings.DefaultTab == DefaultTab.NewsTab)
                            {
                                ConfigFileController.ConfigFile.EditorSettings.DefaultTab = DefaultTab.MostNeededTab;
                            }
                            // Depends on the tab Name set in MostNeededTabItem; a different name
                            // there would leave this selection without a match.
                            SelectTab("mostNeededTabItem");
                        }
                        else if (e.Url.ToString().Contains("about:blank"))
                        {
                            // For a blank page, loading stops and AllowNavigation is set to false
                            // on this browser. The Navigated handler above is the only place in
                            // this class that sets it back to true.
                            var tabItem = sender as IBrowser;
                            if (tabItem.IsNotNull())
                            {
                                tabItem.Stop();
                                tabItem.AllowNavigation = false;
                            }
                        }
                        else if (e.Url.ToString().StartsWith("https://belteto.meltaza.pl"))
                        {
                            // Meltaza links never load inside the embedded browser. The setting
                            // chooses between the system default browser and the bundled
                            // BELTETO.Meltaza.exe viewer.
                            if (ConfigFileController.ConfigFile.EditorSettings.OpenMeltazaInDefaultBrowser)
                            {
                                // Cancelled in the embedded browser and passed to the shell, which
                                // opens the URL with the handler registered for its scheme.
                                e.Cancel = true;
                                Process.Start(e.Url.ToString());
                            }
                            else
                            {
                                // Otherwise the URL is written to a JSON request file, and the
                                // viewer executable from the application's startup folder is
                                // started with that file's path.
                                var beltetoMeltazaPl = Path.Combine(Application.StartupPath, @"BELTETO.Meltaza.exe");
                                var request = new BeltetoMeltazaPlOpenDocumentRequest(e.Url.ToString());
                                // The file name is a generated id plus .json, placed in the config
                                // controller's temp directory.
                                var requestFilePath = Path.Combine(ConfigFileController.TempDirectory, $"{string.Empty.GenerateId()}.json");
                                // The file is saved before the process starts, so it exists when
                                // the viewer is launched.
                                request.SerializeObject().Save(requestFilePath);
                                e.Cancel = true;
                                // The path is quoted, so a temp directory that contains spaces
                                // still arrives as one argument.
                                Process.Start(beltetoMeltazaPl, $"\"{requestFilePath}\"");
                            }
                        }
                        else if (!e.Url.ToString().StartsWith(true, new[] { @"http://www.vendor.example/static/legislator", @"http://files.vendor.example/static/legislator", @"https://files.vendor.example/static/legislator" }) ||
                                    e.Url.ToString().StartsWith(@"http://files.vendor.example/static/legislator/version/2"))
                        {
                            // Reached for any URL outside the three allowed static-content
                            // prefixes. It is also reached for URLs under the version 2 sub-path,
                            // even though they share an allowed prefix. Such navigations never
                            // load in place.
                            e.Cancel = true;
                            // Only http, https and mailto links go to the shell; any other scheme,
                            // such as file, is simply cancelled.
                            if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps || e.Url.Scheme == Uri.UriSchemeMailto)
                            {
                                Process.Start(e.Url.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Cancelling on error keeps a failed check from letting the page load in
                        // place.
                        e.Cancel = true;
                        MessageBoxController.LogFileController.LogException(ex);
                    }
                };

                // Places the browser inside the tab's control container, so it appears as the
                // tab's content.
                tab.GetRecentControlContainerItem().ControlContainer.Controls.Add(browser as Control);

                // Re-applies the skin script to the browsers when the skin changes; see
                // Default_StyleChanged.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;

                // Each click reloads the tab's page with a refreshToken query holding a new GUID,
                // so every click requests a distinct URL. A second click gives the same base URL
                // with a different token. The manageContent callback then receives the browser,
                // and the container height is recalculated whether or not a reload happened.
                tab.ItemClick += (sender, e) =>
                {
                    try
                    {
                        // When the tag is missing or of another type, no reload happens, but the
                        // height update below still runs.
                        var webBrowserTag = browser.Tag as WebBrowserTag;
                        if (webBrowserTag.IsNotNull())
                        {
                            // The token is appended after '?', which requires the stored URL to
                            // have no query string of its own; the three URLs used in this class
                            // have none.
                            browser.Navigate($"{webBrowserTag.Url}?refreshToken={Guid.NewGuid().ToString()}");
                            if (manageContent.IsNotNull())
                            {
                                manageContent(browser);
                            }
                        }
                        SetContainerClientHeight(tab);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxController.LogFileController.LogException(ex);
                    }
                };
            }
            catch (Exception ex)
            {
                MessageBoxController.LogFileController.LogException(ex);
            }
        }

        /// <summary>
        /// Walks every IBrowser nested in this control and re-runs the script for the new skin,
        /// with the same name-to-script mapping as the DocumentCompleted handler. A failure stops
        /// the loop at that browser and is logged.
        /// </summary>
        private void Default_StyleChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (var browser in this.GetControls<IBrowser>())
                {
                    if (skin.ActiveSkinName.Equals("Office 2016 Black"))
                    {
                        browser.InvokeScript("InitializeBrowser_Office2016Black");
                    }
                    else if (skin.ActiveSkinName.Equals("Office 2016 Dark"))
                    {
                        browser.InvokeScript("InitializeBrowser_Office2016Dark");
                    }
                    else if (skin.ActiveSkinName.Equals("Office 2013 Dark Gray"))
                    {
                        browser.InvokeScript("InitializeBrowser_Office2013Dark");
                    }
                    else if (skin.ActiveSkinName.Equals("Office 2013 Light Gray"))
                    {
                        browser.InvokeScript("InitializeBrowser_Office2013LightDark");
                    }
                    else if (skin.ActiveSkinName.Equals("Office 2013"))
                    {
                        browser.InvokeScript("InitializeBrowser_Office2013");
                    }
                    else
                    {
                        browser.InvokeScript("InitializeBrowser");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.LogFileController.LogException(ex);
            }
        }

        #endregion

        #region Tab items initializers

        /// <summary>
        /// Built only when an admin password is stored, and it hosts the injected personalization
        /// control instead of a browser. Any exception is discarded, so a failure leaves the tab
        /// out or keeps only what was added before the failure.
        /// </summary>
        private void PersonalizationTabItem()
        {
            try
            {
                // Read through the personalization control's own config controller, not through
                // this class's.
                if (PersonalizationOptionsContainerControl.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value.IsNotNullOrEmpty())
                {
                    var tab = new RecentTabItem
                    {
                        Name = "personalizationTabItem",
                        Caption = "Personalizacja",
                        Glyph = Resources.Settings32,
                        Padding = new Padding(0)
                    };

                    // Creates the control container item that the last statement of this block
                    // fills with the personalization control.
                    AddControlContainer(tab);

                    // The separator goes in first, so the tab sits below a divider at the end of
                    // the list.
                    MainPanel.Items.Add(new RecentSeparatorItem());
                    MainPanel.Items.Add(tab);

                    tab.GetRecentControlContainerItem().ControlContainer.Controls.Add(PersonalizationOptionsContainerControl as Control);
                }
            }
            catch { }
        }

        /// <summary>
        /// First tab in the list; it hosts the news browser page.
        /// </summary>
        private void NewsTabItem()
        {
            var newsTabItem = new RecentTabItem
            {
                Name = "newsTabItem",
                Caption = "Aktualności",
                Glyph = Resources.News32,
                Padding = new Padding(0)
            };

            // The tab joins the panel before the browser is attached to it.
            MainPanel.Items.Add(newsTabItem);

            AddBrowserToTab(newsTabItem, @"http://files.vendor.example/static/legislator/news");
        }

        /// <summary>
        /// Browser tab followed by a separator, which divides the browser tabs from the item tabs
        /// that LoadData adds next.
        /// </summary>
        private void MeltazaGovTabItem()
        {
            var meltazaGovRecentPinItem = new RecentTabItem
            {
                Name = "meltazaGovRecentPinItem",
                Caption = "Wchodzą w życie",
                Glyph = Resources.MeltazaGov32,
                Padding = new Padding(0)
            };

            MainPanel.Items.Add(meltazaGovRecentPinItem);
            AddBrowserToTab(meltazaGovRecentPinItem, @"http://files.vendor.example/static/legislator/belteto");

            MainPanel.Items.Add(new RecentSeparatorItem());
        }

        private void VersionTabItem()
        {
            // Browser tab placed by LoadData between the news tab and the tab built by
            // MeltazaGovTabItem.
            var versionTabItem = new RecentTabItem
            {
                Name = "versionTabItem",
                Caption = "Co nowego w tej wersji?",
                Glyph = Resources.WhatsNew32,
                Padding = new Padding(0)
            };

            MainPanel.Items.Add(versionTabItem);

            AddBrowserToTab(versionTabItem, @"http://files.vendor.example/static/legislator/version");
        }

        /// <summary>
        /// Builds the modules tab. Templates, Sollalor and Meltaza shortcuts appear only in the paid
        /// version; the official e-mail, gazette and options entries are always shown.
        /// </summary>
        private void ModulesTabItem()
        {
            // Item tabs use LegislatorRecentTabItem and start with the version title, unlike the
            // browser tabs.
            var modulesTabItem = new LegislatorRecentTabItem
            {
                Name = "modulesTabItem",
                Caption = "Moduły",
                Glyph = Resources.Modules32
            };

            MainPanel.Items.Add(modulesTabItem);

            // The version title is the first item in the tab, above all pins.
            InsertLegislatorVersionTitle(modulesTabItem);

            if (!ConfigFileController.ConfigFile.Register.IsFreeVersion)
            {
                var recentPinTemplatesItem = new RecentPinItem
                {
                    Caption = "Szablony dokumentów",
                    Description = "Twórz i zarządzaj szablonami dokumentów.",
                    ShowDescription = true,
                    Glyph = Resources.NewBasedOnTemplate32,
                    PinButtonVisibility = RecentPinButtonVisibility.Hovered
                };
                recentPinTemplatesItem.ItemClick += (object sender, RecentItemEventArgs e) =>
                {
                    try
                    {
                        // Begin and end are paired through try/finally, so EndUpdateBackstageView
                        // runs even when the handler returns early or throws.
                        BeginUpdateBackstageView();

                        var mainForm = (this as Control).MainForm();
                        // An already open templates form among the MDI children is brought to the
                        // front instead of opening a second one. The early return still passes
                        // through finally.
                        if (mainForm.MdiChildren.Length > 0)
                        {
                            foreach (var item in mainForm.MdiChildren)
                            {
                                if (item is TemplatesForm)
                                {
                                    item.Activate();
                                    return;
                                }
                            }
                        }

                        // A new form forwards its NewBasedOn and EditTemplate events to the
                        // templates controller and opens as an MDI child of the main form.
                        var templatesForm = new TemplatesForm(TemplateFilesController);
                        templatesForm.NewBasedOn += TemplatesController.RaiseNewBasedOnTemplateItemClick;
                        templatesForm.EditTemplate += TemplatesController.RaiseEditTemplateItemClick;
                        templatesForm.MdiParent = mainForm;
                        templatesForm.Show();
                    }
                    finally
                    {
                        EndUpdateBackstageView();
                    }
                };
                modulesTabItem.TabPanel.Items.Add(recentPinTemplatesItem);

                var recentPinSollalorItem = new RecentPinItem
                {
                    Caption = "Baza Aktów Własnych",
                    Description = "Otwórz panel zarządzania usługą 'Baza Aktów Własnych'. Publikuj i udostępniaj swoje akty prawne w internecie.",
                    ShowDescription = true,
                    Glyph = Resources.Sollalor32,
                    PinButtonVisibility = RecentPinButtonVisibility.Hovered
                };
                recentPinSollalorItem.ItemClick += (object sender, RecentItemEventArgs e) =>
                {
                    try
                    {
                        BeginUpdateBackstageView();

                        // Forwards the original sender and event args to the startup controller.
                        StartupController.RaiseSollalorItemClick(sender, e);
                    }
                    finally
                    {
                        EndUpdateBackstageView();
                    }
                };
                modulesTabItem.TabPanel.Items.Add(recentPinSollalorItem);

                var recentPinBeltetoMeltazaPlItem = new RecentPinItem
                {
                    Caption = "System Informacji Prawnej Meltaza",
                    Description = "Korzystaj z najlepszego Systemu Informacji Prawnej Meltaza. Akty prawne, Orzeczenia, Komentarze, Moduły specjalistyczne i wiele innych. Meltaza to dostęp do wielu unikatowych treści przez 7 dni w tygodniu, 24 h na dobę, aktualizowanych codziennie w wersji online.",
                    ShowDescription = true,
                    Glyph = Resources.CHBeck32,
                    PinButtonVisibility = RecentPinButtonVisibility.Hovered
                };
                recentPinBeltetoMeltazaPlItem.ItemClick += (object sender, RecentItemEventArgs e) =>
                {
                    try
                    {
                        BeginUpdateBackstageView();

                        StartupController.RaiseBeltetoItemClick(sender, e);
                    }
                    finally
                    {
                        EndUpdateBackstageView();
                    }
                };
                modulesTabItem.TabPanel.Items.Add(recentPinBeltetoMeltazaPlItem);
            }

            // Shown in every version, unlike the three pins above.
            var recentPinMineroItem = new RecentPinItem
            {
                Caption = "Urzędowa Poczta Elektroniczna",
                Description = "Wysyłaj wnioski o ogłoszenie w Dzienniku Urzędowym, przekazuj akty do wydziałów prawnych Urzędów Wojewódzkich i Regionalnych Izb Obrachunkowych.",
                ShowDescription = true,
                Glyph = Resources.MINERO32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinMineroItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    BeginUpdateBackstageView();

                    StartupController.RaiseMineroItemClick(sender, e);
                }
                finally
                {
                    EndUpdateBackstageView();
                }
            };
            modulesTabItem.TabPanel.Items.Add(recentPinMineroItem);

            modulesTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

            var recentPinItemMinero = new RecentPinItem
            {
                Caption = "Strona Urzędowej Poczty Elektronicznej",
                Description = "Wyświetla stronę internetową Urzędowej Poczty Elektronicznej.",
                ShowDescription = true,
                Glyph = Resources.MineroLink32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // Opens the external page straight through the shell, without the backstage update
            // pair.
            recentPinItemMinero.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                Process.Start("https://www.minero.com.pl");
            };
            modulesTabItem.TabPanel.Items.Add(recentPinItemMinero);

            var recentPinItemEDziennik = new RecentPinItem
            {
                Caption = $"Moje akty w Dzienniku Urzędowym",
                Description = "Wyświetla listę aktów ogłoszonych w Wojewódzkim Dzienniku Urzędowym na portalu zbiorczym DziennikiWojewodzkie.pl",
                ShowDescription = true,
                Glyph = Resources.eDziennik32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinItemEDziennik.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                // The gazette link is built from the default institution's tax id. Like the
                // institution label in MostNeededTabItem, nothing is opened when no default
                // institution exists.
                var institution = ConfigFileController.ConfigFile.Institutions.GetDefault();
                if (institution.IsNotNull())
                {
                    Process.Start($"https://dziennikiwojewodzkie.pl/institution/nip/{institution.TaxId}");
                }
            };
            modulesTabItem.TabPanel.Items.Add(recentPinItemEDziennik);

            modulesTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

            var optionsTabItem = new RecentPinItem
            {
                Caption = "Opcje programu",
                Description = "Zmieniaj ustawienia formatowania i inne ustawienia programu Legislator.",
                ShowDescription = true,
                Glyph = Resources.Properties32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // Switches the backstage view to its options tab and selects the common options page
            // in it. When this control is not inside a LegislatorBackstageView, nothing happens.
            optionsTabItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                var legislatorRibbonControl = this.GetParentControl<LegislatorBackstageView>();
                if (legislatorRibbonControl.IsNotNull())
                {
                    legislatorRibbonControl.SelectedTab = legislatorRibbonControl.GetTab("tabOptions");
                    // The options tab is looked up again by name to reach its content control.
                    OptionsControlController.SelectTab("commonOptionsTabItem", legislatorRibbonControl.GetTab("tabOptions").ContentControl);
                }
            };
            modulesTabItem.TabPanel.Items.Add(optionsTabItem);
        }

        private void MostNeededTabItem()
        {
            // This tab's name is the one that the sentinel link in the browser pages switches to.
            var mostNeededTabItem = new LegislatorRecentTabItem
            {
                Name = "mostNeededTabItem",
                Caption = "Najczęściej używane",
                Glyph = Resources.MostNeeded32
            };

            MainPanel.Items.Add(mostNeededTabItem);

            InsertLegislatorVersionTitle(mostNeededTabItem);

            var recentPinRecentlyUsedItem = new RecentPinItem
            {
                Caption = "Ostatnio używane",
                Description = "Otwórz ostatnio używane akty prawne i dokumenty programu Legislator.",
                ShowDescription = true,
                Glyph = Resources.RecentlyUsed32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // Moves to the open-documents tab and asks its controller to show the recently used
            // list. Nothing happens outside a LegislatorBackstageView.
            recentPinRecentlyUsedItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                var legislatorRibbonControl = this.GetParentControl<LegislatorBackstageView>();
                if (legislatorRibbonControl.IsNotNull())
                {
                    var tab = legislatorRibbonControl.GetTab("tabOpenDocs");
                    // SelectedTab is set before the recently used list is selected inside that
                    // tab's content.
                    legislatorRibbonControl.SelectedTab = tab;
                    legislatorRibbonControl.RecentlyUsedControlController.SelectRecentlyUsedTab(tab.ContentControl);
                }
            };
            mostNeededTabItem.TabPanel.Items.Add(recentPinRecentlyUsedItem);

            // Creating a new document is offered only in the paid version; opening one is always
            // offered.
            if (!ConfigFileController.ConfigFile.Register.IsFreeVersion)
            {
                var recentPinNewEmptyItem = new RecentPinItem
                {
                    Caption = "Nowy akt prawny",
                    Description = "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX. Dodawaj treść aktu, obrazy i tabele oraz inne zasoby.",
                    ShowDescription = true,
                    Glyph = Resources.NewEmpty32,
                    PinButtonVisibility = RecentPinButtonVisibility.Hovered
                };
                recentPinNewEmptyItem.ItemClick += (object sender, RecentItemEventArgs e) =>
                {
                    try
                    {
                        BeginUpdateBackstageView();

                        StartupController.RaiseNewEmptyItemClick(sender, e);
                    }
                    finally
                    {
                        EndUpdateBackstageView();
                    }
                };
                mostNeededTabItem.TabPanel.Items.Add(recentPinNewEmptyItem);
            }

            var recentPinBrowseItem = new RecentPinItem
            {
                Caption = "Otwórz akt prawny",
                Description = "Otwórz plik dokumentu aktu prawnego w formacie ZIPX.",
                Glyph = Resources.Open32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinBrowseItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    BeginUpdateBackstageView();

                    StartupController.RaiseBrowseItemClick(sender, e);
                }
                finally
                {
                    EndUpdateBackstageView();
                }
            };
            mostNeededTabItem.TabPanel.Items.Add(recentPinBrowseItem);

            var recentPinMineroItem = new RecentPinItem
            {
                Caption = "Wyślij do ogłoszenia",
                Description = "Wysyłaj wnioski o ogłoszenie w Dzienniku Urzędowym, przekazuj akty do wydziałów prawnych Urzędów Wojewódzkich i Regionalnych Izb Obrachunkowych.",
                ShowDescription = true,
                Glyph = Resources.MINERO32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // Raises the same controller event as the e-mail pin in the modules tab, under a
            // different caption.
            recentPinMineroItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    BeginUpdateBackstageView();

                    StartupController.RaiseMineroItemClick(sender, e);
                }
                finally
                {
                    EndUpdateBackstageView();
                }
            };
            mostNeededTabItem.TabPanel.Items.Add(recentPinMineroItem);

            // Publishing pin, paid version only.
            if (!ConfigFileController.ConfigFile.Register.IsFreeVersion)
            {
                var recentPinItemSollalor = new RecentPinItem
                {
                    Caption = "Opublikuj w Bazie Aktów Własnych",
                    Description = "Otwórz panel zarządzania usługą 'Baza Aktów Własnych'. Publikuj i udostępniaj swoje akty prawne w internecie.",
                    ShowDescription = true,
                    Glyph = Resources.Sollalor32,
                    PinButtonVisibility = RecentPinButtonVisibility.Hovered
                };
                recentPinItemSollalor.ItemClick += (object sender, RecentItemEventArgs e) =>
                {
                    try
                    {
                        BeginUpdateBackstageView();

                        StartupController.RaiseSollalorItemClick(sender, e);
                    }
                    finally
                    {
                        EndUpdateBackstageView();
                    }
                };
                mostNeededTabItem.TabPanel.Items.Add(recentPinItemSollalor);
            }

            mostNeededTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

            var institution = ConfigFileController.ConfigFile.Institutions.GetDefault();
            // The label needs a default institution with a non-empty name. Its caption has two
            // lines: the name first, then the default address.
            if (institution.IsNotNull() && institution.Name.IsNotNullOrEmpty())
            {
                var recentLabelItemIstitution = new RecentLabelItem
                {
                    Caption = $"Program używany przez {institution.Name}\r\n{institution.GetDefaultAddress()}",
                    AllowSelect = DefaultBoolean.False,
                    Glyph = institution.GetThumbnailLogo(32, 32),
                    SuperTip = new SuperToolTip()
                };
                recentLabelItemIstitution.SuperTip.Items.AddTitle("Dane instytucji");
                recentLabelItemIstitution.SuperTip.Items.Add(new ToolTipItem { Text = "Kliknij, aby przejść do ustawień danych instytucji zgromadzonych w systemie 'Urzędowa Poczta Elektroniczna'.", Image = institution.GetThumbnailLogo(32, 32) });
                recentLabelItemIstitution.ItemClick += (object sender, RecentItemEventArgs e) =>
                {
                    // Clicking the institution label asks the startup controller to open the
                    // institution options tab.
                    StartupController.RaiseOpenInstitutionOptionsTab(sender, e);
                };
                // Normal and selected states share one lightened color, so the label does not
                // change color when selected.
                recentLabelItemIstitution.Appearances.ItemNormal.ForeColor = skin.GetForeColor().Light2();
                recentLabelItemIstitution.Appearances.ItemSelected.ForeColor = recentLabelItemIstitution.Appearances.ItemNormal.ForeColor;
                mostNeededTabItem.TabPanel.Items.Add(recentLabelItemIstitution);
            }

            // The caption comes from the license info fetched in LoadData. The glyph set below
            // shows OK when the license is active and an alert otherwise.
            var recentLabelItemLicenseInfo = new RecentLabelItem
            {
                Caption = LicenseInfo.Text,
                AllowSelect = DefaultBoolean.False,
                SuperTip = new SuperToolTip()
            };
            recentLabelItemLicenseInfo.SuperTip.Items.AddTitle("Aktywacja");
            recentLabelItemLicenseInfo.SuperTip.Items.Add(new ToolTipItem { Text = "Kliknij, aby przejść do ustawień kluczy programu Legislator." });
            recentLabelItemLicenseInfo.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                // Clicking the license label asks the startup controller to open the activation
                // options tab.
                StartupController.RaiseOpenActivationOptionsTab(sender, e);
            };
            recentLabelItemLicenseInfo.Appearances.ItemNormal.ForeColor = skin.GetForeColor().Light2();
            recentLabelItemLicenseInfo.Appearances.ItemSelected.ForeColor = recentLabelItemLicenseInfo.Appearances.ItemNormal.ForeColor;
            recentLabelItemLicenseInfo.Glyph = LicenseInfo.Active ? Resources.OK32 : Resources.Alert32;
            mostNeededTabItem.TabPanel.Items.Add(recentLabelItemLicenseInfo);

            // The assembly text comes from the startup controller; a click opens the vendor site
            // in the shell.
            var recentLabelItemAssemblyInfo = new RecentLabelItem
            {
                Caption = StartupController.GetAssemblyInfo(),
                AllowSelect = DefaultBoolean.False,
                SuperTip = new SuperToolTip(),
                Glyph = Resources.cyvera16
            };
            recentLabelItemAssemblyInfo.SuperTip.Items.AddTitle("Wzorzec Soft");
            recentLabelItemAssemblyInfo.SuperTip.Items.Add(new ToolTipItem { Text = "Kliknij, aby przejść do witryny firmy Wzorzec Soft Sp. z o.o.." });
            recentLabelItemAssemblyInfo.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                Process.Start("http://www.vendor.example");
            };
            recentLabelItemAssemblyInfo.Appearances.ItemNormal.ForeColor = skin.GetForeColor().Light2();
            recentLabelItemAssemblyInfo.Appearances.ItemSelected.ForeColor = recentLabelItemLicenseInfo.Appearances.ItemNormal.ForeColor;
            mostNeededTabItem.TabPanel.Items.Add(recentLabelItemAssemblyInfo);
        }

        private void UpdatesTabItem()
        {
            var updatesTabItem = new LegislatorRecentTabItem
            {
                Name = "updatesTabItem",
                Caption = "Aktualizacje",
                Glyph = Resources.Update32
            };

            MainPanel.Items.Add(updatesTabItem);

            InsertLegislatorVersionTitle(updatesTabItem);

            // Checked once while building. The caption and glyph keep this result until the tabs
            // are built again.
            var upToDate = StartupController.LegislatorIsUpToDate();
            var recentLabelItemLegislatorIsUpToDate = new RecentLabelItem
            {
                Caption = upToDate ? "Legislator jest aktualny" : $"Legislator wymaga aktualizacji. Dostępna jest nowa wersja z {StartupController.LatestVersionDate.GetDateName()}",
                AllowSelect = DefaultBoolean.False,
                Glyph = upToDate ? Resources.OK32 : Resources.Alert32
            };
            // Normal, hovered and selected states share the same lightened color.
            recentLabelItemLegislatorIsUpToDate.Appearances.ItemNormal.ForeColor = skin.GetForeColor().Light2();
            recentLabelItemLegislatorIsUpToDate.Appearances.ItemHovered.ForeColor = recentLabelItemLegislatorIsUpToDate.Appearances.ItemNormal.ForeColor;
            recentLabelItemLegislatorIsUpToDate.Appearances.ItemSelected.ForeColor = recentLabelItemLegislatorIsUpToDate.Appearances.ItemNormal.ForeColor;
            updatesTabItem.TabPanel.Items.Add(recentLabelItemLegislatorIsUpToDate);

            updatesTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

            var recentPinDownloadItem = new RecentPinItem
            {
                Caption = "Pobierz aktualną wersję",
                Description = "Pobiera aktualną pełną wersję programu Legislator.",
                ShowDescription = true,
                Glyph = Resources.Download32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // The download and install pins call the controller directly, with no backstage update
            // pair.
            recentPinDownloadItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                StartupController.DownloadLegislator();
            };
            updatesTabItem.TabPanel.Items.Add(recentPinDownloadItem);

            var recentPinInstallItem = new RecentPinItem
            {
                Caption = "Zainstaluj aktualną wersję",
                Description = "Pobiera oraz instaluje aktualną pełną wersję programu Legislator.",
                ShowDescription = true,
                Glyph = Resources.Install32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinInstallItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                StartupController.InstallLatestVersion();
            };
            updatesTabItem.TabPanel.Items.Add(recentPinInstallItem);
        }

        private void KnowledgebaseTabItem()
        {
            // Support tab, built only in the paid version.
            var knowledgebaseTabItem = new LegislatorRecentTabItem
            {
                Name = "knowledgebaseTabItem",
                Caption = "Wsparcie",
                Glyph = Resources.Knowledgebase32
            };

            MainPanel.Items.Add(knowledgebaseTabItem);

            InsertLegislatorVersionTitle(knowledgebaseTabItem);

            var recentPinHelpItem = new RecentPinItem
            {
                Caption = "Pomoc",
                Description = "Pomoc programu Legislator.",
                ShowDescription = true,
                Glyph = Resources.Help32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // DeselectItem in finally clears the pin's selection after the form call, even when
            // that call throws.
            recentPinHelpItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    BeginUpdateBackstageView();

                    ShowHelpFormController.ShowHelpForm();
                }
                finally
                {
                    EndUpdateBackstageView();
                    DeselectItem(e);
                }
            };
            knowledgebaseTabItem.TabPanel.Items.Add(recentPinHelpItem);

            var recentPinSendNotificationItem = new RecentPinItem
            {
                Caption = "Wyślij zgłoszenie",
                Description = "Wyślij zgłoszenie propozycji zmian lub problemu z programem Legislator.",
                ShowDescription = true,
                Glyph = Resources.SendMessage32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            // Sends without the backstage update pair, but still deselects the item afterwards.
            recentPinSendNotificationItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    SendNotificationController.SendNotification();
                }
                finally
                {
                    DeselectItem(e);
                }
            };
            knowledgebaseTabItem.TabPanel.Items.Add(recentPinSendNotificationItem);

            var recentPinListNotificationsItem = new RecentPinItem
            {
                Caption = "Moje zgłoszenia",
                Description = "Przeglądaj listę zgłoszeń propozycji zmian lub problemów z programem Legislator.",
                ShowDescription = true,
                Glyph = Resources.Messages32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinListNotificationsItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    BeginUpdateBackstageView();

                    ShowNotificationsListFormController.ShowNotificationsListForm();
                }
                finally
                {
                    EndUpdateBackstageView();
                    DeselectItem(e);
                }
            };
            knowledgebaseTabItem.TabPanel.Items.Add(recentPinListNotificationsItem);

            var recentPinContactAndSupportItem = new RecentPinItem
            {
                Caption = "Kontakt i pomoc techniczna",
                Description = "Dane kontaktowe do pomocy technicznej świadczonej przez Wzorzec Soft Sp. z o.o.",
                ShowDescription = true,
                Glyph = Resources.Contact32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinContactAndSupportItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    // Opens the contact section of the vendor site in the shell, then deselects
                    // the item.
                    Process.Start("http://www.vendor.example/#contact");
                }
                finally
                {
                    DeselectItem(e);
                }
            };
            knowledgebaseTabItem.TabPanel.Items.Add(recentPinContactAndSupportItem);

            var recentPinFaqItem = new RecentPinItem
            {
                Caption = "FAQ - Najcześciej zadawane pytania",
                Description = "Odpowiedzi na najcześciej zadawane pytania przez naszych uzytkowników.",
                ShowDescription = true,
                Glyph = Resources.Help32,
                PinButtonVisibility = RecentPinButtonVisibility.Hovered
            };
            recentPinFaqItem.ItemClick += (object sender, RecentItemEventArgs e) =>
            {
                try
                {
                    BeginUpdateBackstageView();

                    // Same pattern as the help pin: update pair around the call, then deselect.
                    ShowFaqFormController.Show();
                }
                finally
                {
                    EndUpdateBackstageView();
                    DeselectItem(e);
                }
            };
            knowledgebaseTabItem.TabPanel.Items.Add(recentPinFaqItem);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds the product title label as the first item of an item tab. Every listed state gets
        /// the same lightened color and a 16-point font in the normal font's family, so the label
        /// looks the same when hovered, pressed or selected.
        /// </summary>
        private void InsertLegislatorVersionTitle(LegislatorRecentTabItem tab)
        {
            var recentLabelItemLegislatorVersion = new RecentLabelItem
            {
                Caption = StartupController.GetTitle(),
                AllowSelect = DefaultBoolean.False,
                Glyph = Resources.Legislator32,
            };
            recentLabelItemLegislatorVersion.Appearances.ItemNormal.ForeColor = skin.GetForeColor().Light();
            recentLabelItemLegislatorVersion.Appearances.ItemHovered.ForeColor = skin.GetForeColor().Light();
            recentLabelItemLegislatorVersion.Appearances.ItemPressed.ForeColor = skin.GetForeColor().Light();
            recentLabelItemLegislatorVersion.Appearances.ItemSelected.ForeColor = skin.GetForeColor().Light();
            // Each state gets its own Font instance. The later lines read the family from the
            // normal font already replaced here, which keeps the same family.
            recentLabelItemLegislatorVersion.Appearances.ItemNormal.Font = new Font(recentLabelItemLegislatorVersion.Appearances.ItemNormal.Font.FontFamily, 16);
            recentLabelItemLegislatorVersion.Appearances.ItemHovered.Font = new Font(recentLabelItemLegislatorVersion.Appearances.ItemNormal.Font.FontFamily, 16);
            recentLabelItemLegislatorVersion.Appearances.ItemPressed.Font = new Font(recentLabelItemLegislatorVersion.Appearances.ItemNormal.Font.FontFamily, 16);
            recentLabelItemLegislatorVersion.Appearances.ItemSelected.Font = new Font(recentLabelItemLegislatorVersion.Appearances.ItemNormal.Font.FontFamily, 16);
            tab.TabPanel.Items.Add(recentLabelItemLegislatorVersion);
        }

        #endregion
    }
}
