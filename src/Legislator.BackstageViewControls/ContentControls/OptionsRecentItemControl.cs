/*
 * Builds the options page of the backstage view: a column of tabs, each hosting one injected
 * options container control, followed by a separator, a "save as global" action and a password
 * toggle. The constructor only stores the injected controls and controllers. Items are built when
 * the page is shown, because OnShown calls LoadData and LoadData does nothing while IsShown is
 * false. LoadData must create each RecentTabItem before placing its container, since the
 * container's tab is found by the Name constant it was given. Both action items read and write the
 * administrative password on the ConfigFile held by ConfigFileController.
 */
namespace Legislator.BackstageViewControls.ContentControls
{
    using BackstageViewControls.Controllers;
    using BackstageViewControls.Extensions;
    using BackstageViewControls.Properties;
    using Configuration.Controllers;
    using Configuration.Models;
    using Configuration.Models.Administrative;
    using Controls;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors.Controls;
    using Legislator.Forms.Controllers;
    using System;
    
    using System.ComponentModel;
    using System.Windows.Forms;
    using ContainersControls;
    
    /// <summary>
    /// The public constructor is the one used at run time; it chains to the private one so the
    /// layout properties are set even when design-time mode makes it return early.
    /// </summary>
    public class OptionsRecentItemControl : LegislatorRecentItemControl
    {
        /// <summary>
        /// Container controls received through the constructor; LoadData adds each to the tab whose
        /// Name equals the matching constant. They stay null when the constructor returns early in
        /// design-time mode.
        /// </summary>
        private ICommonOptionsContainerControl CommonOptionsContainerControl;
        private IActivationOptionsContainerControl ActivationOptionsContainerControl;
        private IFormattingOptionsContainerControl FormattingOptionsContainerControl;
        private IAuthorsOptionsContainerControl AuthorsOptionsContainerControl;
        private IInstitutionOptionsContainerControl InstitutionOptionsContainerControl;
        private ISignOptionsContainerControl SignOptionsContainerControl;
        private INetworkOptionsContainerControl NetworkOptionsContainerControl;
        private IBeltetoOptionsContainerControl BeltetoOptionsContainerControl;
        private IAdvencedOptionsContainerControl AdvencedOptionsContainerControl;
        private IPluginsOptionsContainerControl PluginsOptionsContainerControl;

        /// <summary>
        /// Ogólne.
        /// </summary>
        public const string COMMON_OPTIONS = "commonOptionsTabItem";

        /// <summary>
        /// Aktywacja.
        /// </summary>
        public const string ACTIVATION_OPTIONS = "activationOptionsTabItem";

        /// <summary>
        /// Ustawienia dokumentów.
        /// </summary>
        public const string EDIT_OPTIONS = "editOptionsTabItem";

        /// <summary>
        /// Formatowanie tekstu.
        /// </summary>
        public const string FORMATTING_OPTIONS = "defaultFormattingOptionsTabItem";

        /// <summary>
        /// Ustawienia zaawansowane.
        /// </summary>
        public const string ADVENCED_OPTIONS = "advencedOptionsTabItem";

        /// <summary>
        /// Organy wydające
        /// </summary>
        public const string AUTHORS_OPTIONS = "authorsOptionsTabItem";

        /// <summary>
        /// Profil instytucji
        /// </summary>
        public const string INSTITUTION_OPTIONS = "institutionOptionsTabItem";

        /// <summary>
        /// Podpis elektroniczny
        /// </summary>
        public const string SIGN_OPTIONS = "digitalSignatureOptionsTabItem";

        /// <summary>
        /// Ustawienia sieciowe
        /// </summary>
        public const string NETWORK_OPTIONS = "networkOptionsTabItem";

        /// <summary>
        /// System Informacji Prawnej
        /// </summary>
        public const string BELTETO_OPTIONS = "beltetoOptionsTabItem";

        /// <summary>
        /// Ustawienia wtyczek/dodatków
        /// </summary>
        public const string PLUGINS_OPTIONS = "pluginsOptionsTabItem";

        /// <summary>
        /// COnfig file controller.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Message box controller.
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Options controller.
        /// </summary>
        public IOptionsController OptionsController { get; private set; }

        /// <summary>
        /// Edit options container control.
        /// </summary>
        public IEditOptionsContainerControl EditOptionsContainerControl { get; private set; }

        /// <summary>
        /// OptionsRecentItemControl new instance.
        /// </summary>
        public OptionsRecentItemControl(IOptionsController optionsController,
            IApplicationOptionsController applicationOptionsController,
            ICommonOptionsContainerControl commonOptionsContainerControl,
            IActivationOptionsContainerControl activationOptionsContainerControl,
            IEditOptionsContainerControl editOptionsContainerControl,
            IFormattingOptionsContainerControl formattingOptionsContainerControl,
            IAuthorsOptionsContainerControl authorsOptionsContainerControl,
            IInstitutionOptionsContainerControl institutionOptionsContainerControl,
            ISignOptionsContainerControl signOptionsContainerControl,
            INetworkOptionsContainerControl networkOptionsContainerControl,
            IBeltetoOptionsContainerControl beltetoOptionsContainerControl,
            IAdvencedOptionsContainerControl advencedOptionsContainerControl,
            IMessageBoxControllerSingleton messageBoxController,
            IPluginsOptionsContainerControl pluginsOptionsContainerControl) : this()
        {
            // In the designer the injected arguments are not stored: fields and controllers stay
            // null and only the layout from the private constructor applies. LoadData checks
            // design-time mode again for the same reason.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.OptionsController = optionsController;
            
            // The Title set in the private constructor is kept but not displayed on this page.
            this.ShowTitle = false;

            // The config controller is taken from the options controller, not from its own
            // argument, so optionsController must be non-null at run time. The same ConfigFile is
            // later used by both action items.
            this.ConfigFileController = this.OptionsController.ConfigFileController;
            this.MessageBoxController = messageBoxController;

            this.CommonOptionsContainerControl = commonOptionsContainerControl;
            this.ActivationOptionsContainerControl = activationOptionsContainerControl;
            // Only the activation container is switched to validate on enter; no other container
            // is configured here.
            this.ActivationOptionsContainerControl.ValidateOnEnter = true;
            this.EditOptionsContainerControl = editOptionsContainerControl;
            this.FormattingOptionsContainerControl = formattingOptionsContainerControl;
            this.AuthorsOptionsContainerControl = authorsOptionsContainerControl;
            this.InstitutionOptionsContainerControl = institutionOptionsContainerControl;
            this.SignOptionsContainerControl = signOptionsContainerControl;
            this.NetworkOptionsContainerControl = networkOptionsContainerControl;
            this.BeltetoOptionsContainerControl = beltetoOptionsContainerControl;
            this.AdvencedOptionsContainerControl = advencedOptionsContainerControl;
            this.PluginsOptionsContainerControl = pluginsOptionsContainerControl;
        }

        /// <summary>
        /// OptionsRecentItemControl new instance.
        /// </summary>
        private OptionsRecentItemControl()
        {
            // Layout shared by both constructors: the page fills its host, has no border, and the
            // item list is indented 20 pixels on the left.
            this.Title = "Opcje";
            this.Name = "OptionsContentControl";
            this.Dock = DockStyle.Fill;
            this.BorderStyle = BorderStyles.NoBorder;
            this.MainPanel.PanelPadding = new Padding(20, 0, 0, 0);
        }

        /// <summary>
        /// New data load event handler.
        /// </summary>
        protected override void OnShown(object sender, EventArgs e)
        {
            // Tabs, containers and action items are built on show rather than in the constructor.
            this.LoadData();            
        }

        /// <summary>
        /// Loads data.
        /// </summary>
        public override void LoadData()
        {
            // Calls made before the page is shown do nothing, so no item exists until OnShown
            // runs.
            if (this.IsShown == false)
            {
                return;
            }

            // The order of these calls sets the order of items in MainPanel.Items and so the order
            // on screen. It differs from the order of the constants: Institution and Authors
            // follow Activation and come before the document settings tab (EDIT_OPTIONS).
            this.CreateCommonOptionsTabItem();
            this.CreateActivationOptionsTabItem();
            this.CreateInstitutionOptionsTabItem();
            this.CreateAuthorsOptionsTabItem();
            this.CreateEditOptionsTabItem();
            this.CreateDefaultFormattingOptionsTabItem();
            this.CreateDigitalSignatureOptionsTabItem();
            this.CreateNetworkOptionsTabItem();
            this.CreateBeltetoOptionsTabItem();
            this.CreateAdvencedOptionsTabItem();
            this.CreatePluginsTabItem();

            // Tab items are still created in the designer, but containers and action items are
            // skipped there because the fields and ConfigFileController are null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Each GetRecentTabItem lookup uses the Name set by the matching Create...TabItem
            // method, so that tab must already exist under that constant; renaming one side
            // without the other breaks the lookup. The container goes into the control container
            // that AddControlContainer attached to the tab.
            this.GetRecentTabItem(COMMON_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.CommonOptionsContainerControl as Control);
            this.GetRecentTabItem(ACTIVATION_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.ActivationOptionsContainerControl as Control);
            this.GetRecentTabItem(EDIT_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.EditOptionsContainerControl as Control);
            this.GetRecentTabItem(FORMATTING_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.FormattingOptionsContainerControl as Control);
            this.GetRecentTabItem(AUTHORS_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.AuthorsOptionsContainerControl as Control);
            this.GetRecentTabItem(INSTITUTION_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.InstitutionOptionsContainerControl as Control);
            this.GetRecentTabItem(SIGN_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.SignOptionsContainerControl as Control);
            this.GetRecentTabItem(NETWORK_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.NetworkOptionsContainerControl as Control);
            this.GetRecentTabItem(BELTETO_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.BeltetoOptionsContainerControl as Control);
            this.GetRecentTabItem(ADVENCED_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.AdvencedOptionsContainerControl as Control);
            this.GetRecentTabItem(PLUGINS_OPTIONS).GetRecentControlContainerItem().ControlContainer.Controls.Add(this.PluginsOptionsContainerControl as Control);

            // Action items come after all tabs, with a separator between the two groups.
            this.CreateSeparator();
            // The save-as-global item is added only when a global file path is available, so this
            // row may be missing.
            this.CreateSaveGlobal();
            // The password button starts in remove mode when an admin password is already stored
            // (non-empty), otherwise in set mode.
            this.CreatePasswordButton(this.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value.IsNotNullOrEmpty());
        }

        /// <summary>
        /// Creates the plugins tab item.
        /// </summary>
        private void CreatePluginsTabItem()
        {
            // Each Create...TabItem method follows this pattern: Name is the class constant that
            // LoadData later looks up, and AddControlContainer gives the tab a container before it
            // joins MainPanel.Items.
            var recentTabItem = new RecentTabItem
            {
                Name = PLUGINS_OPTIONS,
                Caption = "Dodatki",
                Glyph = Resources.NewAddins32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the advenced options tab item.
        /// </summary>
        private void CreateAdvencedOptionsTabItem()
        {
            // The Name ADVENCED_OPTIONS must stay equal to the one looked up in LoadData.
            var recentTabItem = new RecentTabItem
            {
                Name = ADVENCED_OPTIONS,
                Caption = "Ustawienia zaawansowane",
                Glyph = Resources.AdvencedSettings32,
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the save global.
        /// </summary>
        private void CreateSaveGlobal()
        {
            // A null or empty global file path means there is no target to save to, so no item is
            // created.
            string globalFilePath = this.ConfigFileController.GetGlobalFilePath();

            if (globalFilePath.IsNotNullOrEmpty())
            {
                // The path is stored in the item's Tag, so a click saves to the path read when the
                // item was built, not one read again at click time.
                var recentPinItem = new RecentPinItem<string>(globalFilePath)
                {
                    Caption = "Zapisz jako globalne",
                    PinButtonVisibility = RecentPinButtonVisibility.Never,
                    Glyph = Resources.SaveGlobal32
                };

                // Clicking saves the current options to the Tag path, asking for the admin
                // password first when one is set.
                recentPinItem.ItemClick += new RecentItemEventHandler((sender, e) =>
                {
                    // The pattern match both checks the item type and gives access to the Tag
                    // path; any other item type does nothing.
                    if (e.Item is RecentPinItem<string> pinItem)
                    {
                        // The password is read at click time, so a password set or removed with
                        // the password button after this item was built is honoured.
                        var password = this.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value;
                        // With no stored password, saving goes ahead without any prompt.
                        if (password.IsNotNullOrEmpty())
                        {
                            string password_ = string.Empty;
                            // Cancelling the input box ends the click with nothing saved and no
                            // message.
                            if (this.MessageBoxController.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref password_, true) != DialogResult.OK)
                            {
                                return;
                            }

                            // The entry must equal the stored password exactly (ordinal,
                            // case-sensitive): with stored "abc", entering "ABC" or "abc " shows
                            // the warning and nothing is saved.
                            if (password_.Equals(password) == false)
                            {
                                this.MessageBoxController.ShowWarning("Wpisane hasło nie jest poprawne!");
                                return;
                            }
                        }

                        // Writes the current in-memory ConfigFile to the path kept in Tag.
                        this.ConfigFileController.ConfigFile.SaveAsGlobal(pinItem.Tag);

                        // The confirmation appears only when a file exists at that path after
                        // saving; otherwise the click ends with no message.
                        if(pinItem.Tag.FileExists())
                        {
                            this.MessageBoxController.ShowInformation($"Zapisano opcje jako globalne w lokalizacji:\r\n {pinItem.Tag}");
                        }
                    }
                });

                this.MainPanel.Items.Add(recentPinItem);
            }
        }

        /// <summary>
        /// Creates the password button.
        /// </summary>
        private void CreatePasswordButton(bool remove = false)
        {
            // remove is true when a password is already set; it becomes the item's Tag and picks
            // the caption and glyph. The handler flips all three after each successful change, so
            // one item toggles between setting and removing the password.
            var recentPinItem = new RecentPinItemStruct<bool>(remove)
            {
                Caption = remove ? "Usuń hasło" : "Zabezpiecz hasłem",
                Name = "passwordButton",
                PinButtonVisibility = RecentPinButtonVisibility.Never,
                Glyph = remove ? Resources.RemovePassword32 : Resources.Password32
            };

            recentPinItem.ItemClick += new RecentItemEventHandler((sender, e) =>
            {
                if (e.Item is RecentPinItemStruct<bool> pinItem)
                {
                    // Tag true means a password is stored and this click removes it; Tag false
                    // means this click sets a new one.
                    if (pinItem.Tag)
                    {
                        // The stored password is read at click time and compared with ==; with
                        // stored "abc", entering "abc" clears it and any other text shows a
                        // warning and leaves it.
                        string password = this.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value;
                        string password_ = string.Empty;
                        // Cancelling leaves the password and the button unchanged, with no
                        // warning.
                        if (this.MessageBoxController.InputBox("Usuń hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref password_, true) == DialogResult.OK)
                        {
                            if (password_ == password)
                            {
                                // Clearing the value and flipping Tag, glyph and caption together
                                // keep the button in step with the stored password. The change is
                                // made to the in-memory ConfigFile; this handler makes no save
                                // call.
                                this.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value = string.Empty;
                                pinItem.Tag = false;
                                pinItem.Glyph = Resources.Password32;
                                pinItem.Caption = "Zabezpiecz hasłem";
                            }
                            else
                            {
                                this.MessageBoxController.ShowWarning("Wpisane hasło nie jest poprawne!");
                            }
                        }
                    }
                    else
                    {
                        string password = string.Empty;
                        string repeat = string.Empty;
                        // Setting needs OK and a non-empty entry; an empty first entry ends the
                        // click without asking for confirmation.
                        if (this.MessageBoxController.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref password, true) == DialogResult.OK && password.IsNullOrEmpty() == false)
                        {
                            // Cancelling the confirmation leaves no password set and the button in
                            // set mode.
                            if (this.MessageBoxController.InputBox("Potwierdź hasło", "Potwierdź hasło zabezpieczenia opcji programu", ref repeat, true) == DialogResult.OK)
                            {
                                // Both entries must match exactly: entering "x1" then "x2" shows
                                // the warning and Tag stays false.
                                if (password.Equals(repeat))
                                {
                                    // On success the stored password and the button state change
                                    // together, switching the button to remove mode.
                                    this.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value = password;
                                    pinItem.Tag = true;
                                    pinItem.Glyph = Resources.RemovePassword32;
                                    pinItem.Caption = "Usuń hasło";
                                }
                                else
                                {
                                    this.MessageBoxController.ShowWarning("Wpisane hasła nie są identyczne!");
                                }
                            }
                        }
                    }
                }

                // Runs after every click, including cancelled or failed attempts and clicks on
                // other item types, so the item does not stay selected.
                this.DeselectItem(e);
            });

            this.MainPanel.Items.Add(recentPinItem);
        }

        /// <summary>
        /// Creates the separator.
        /// </summary>
        private void CreateSeparator()
        {
            // Separates the tabs above from the action items added after it.
            var recentPinItem = new RecentSeparatorItem();
            this.MainPanel.Items.Add(recentPinItem);
        }

        /// <summary>
        /// Creates the default formatting options tab item.
        /// </summary>
        private void CreateDefaultFormattingOptionsTabItem()
        {
            // Name FORMATTING_OPTIONS is the key LoadData uses to place the formatting container.
            var recentTabItem = new RecentTabItem
            {
                Name = FORMATTING_OPTIONS,
                Caption = "Formatowanie tekstu",
                Glyph = Resources.Formatting32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);           
        }

        /// <summary>
        /// Creates the belteto options tab item.
        /// </summary>
        private void CreateBeltetoOptionsTabItem()
        {
            // Name BELTETO_OPTIONS is the key LoadData uses to place its container.
            var recentTabItem = new RecentTabItem
            {
                Name = BELTETO_OPTIONS,
                Caption = "System Informacji Prawnej",
                Glyph = Resources.BeltetoSettings32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the institution options tab item.
        /// </summary>
        private void CreateInstitutionOptionsTabItem()
        {
            // Institution and Authors are the only tabs created with zero margin and padding.
            var recentTabItem = new RecentTabItem
            {
                Name = INSTITUTION_OPTIONS,
                Caption = "Profil instytucji",
                Glyph = Resources.Institution32,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the authors options tab item.
        /// </summary>
        private void CreateAuthorsOptionsTabItem()
        {
            var recentTabItem = new RecentTabItem
            {
                Name = AUTHORS_OPTIONS,
                Caption = "Organy wydające",
                Glyph = Resources.Authors32,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the network options tab item.
        /// </summary>
        private void CreateNetworkOptionsTabItem()
        {
            // The network and digital signature tabs set SuperTip to null, so they carry no
            // tooltip.
            var recentTabItem = new RecentTabItem
            {
                Name = NETWORK_OPTIONS,
                Caption = "Ustawienia sieciowe",
                SuperTip = null,
                Glyph = Resources.Network32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the digital signature options tab item.
        /// </summary>
        private void CreateDigitalSignatureOptionsTabItem()
        {
            var recentTabItem = new RecentTabItem
            {
                Name = SIGN_OPTIONS,
                Caption = "Podpis elektroniczny",
                SuperTip = null,
                Glyph = Resources.Sign32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the edit options tab item.
        /// </summary>
        private void CreateEditOptionsTabItem()
        {
            // Name EDIT_OPTIONS is the key LoadData uses to place the edit options container.
            var recentTabItem = new RecentTabItem
            {
                Name = EDIT_OPTIONS,
                Caption = "Ustawienia dokumentów",
                Glyph = Resources.Edit32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the activation options tab item.
        /// </summary>
        private void CreateActivationOptionsTabItem()
        {
            // Name ACTIVATION_OPTIONS is the key LoadData uses to place the activation container.
            var recentTabItem = new RecentTabItem
            {
                Name = ACTIVATION_OPTIONS,
                Caption = "Aktywacja",
                Glyph = Resources.Key32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }

        /// <summary>
        /// Creates the common options tab item.
        /// </summary>
        private void CreateCommonOptionsTabItem()
        {
            // Created first in LoadData, so this is the top tab in the list.
            var recentTabItem = new RecentTabItem
            {
                Name = COMMON_OPTIONS,
                Caption = "Ogólne",
                Glyph = Resources.Settings32
            };

            this.AddControlContainer(recentTabItem);
            this.MainPanel.Items.Add(recentTabItem);
        }
    }
}
