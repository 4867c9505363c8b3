/*
 * Shows and edits the program's common options: the skin, the user's personal data, the default
 * start tab, a browser setting and which configuration file is active. The editors are filled from
 * ConfigFileController.ConfigFile in LoadData, and each editor's change handler writes its value
 * straight back into that same object. Picking another entry in the configuration list saves the
 * current file, loads the chosen one and refreshes the surrounding backstage view. Data and the
 * list are loaded only when the control is shown at run time, and the list's change handler is
 * attached only after the list is filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CommonShared;
using CommonShared.Extensions;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.Forms;
using Legislator.Forms.Events;
using Legislator.Security.Models;
using Legislator.Startup;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// Kontrolka do wyświetlania okienka konfiguracyjnego
    /// </summary>
    public class CommonOptionsContainerControl : LegislatorUserControl, ICommonOptionsContainerControl
    {
        /// <summary>
        /// client Controller
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }

        /// <summary>
        /// Can be null; LoadConfigurations checks it and then leaves the configuration list empty.
        /// </summary>
        public IChooseConfigurationControllerSingleton ChooseConfigurationController { get; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        private CommonOptionsContainerControl()
        {
            // The designer has to create the child editors first, because the steps below fill and
            // set them.
            this.InitializeComponent();
            try
            {
                this.SuspendLayout();
                this.Dock = DockStyle.Fill;
                this.BackColor = Color.Transparent;
                // These six entries must stay in the same order as the index cases in GetSkinName
                // and GetSkinIndex, which map a position to a skin name and back.
                this.txtSkinName.Properties.Items.AddRange(new object[] {
                    "Biały",
                    "Jasnoszary",
                    "Ciemnoszary",
                    "Kolorowy",
                    "Ciemny",
                    "Czarny"
                });

                // The designer disables this editor, so it only shows the current Windows account
                // name.
                this.txtDomainUserName.Text = Environment.UserName;
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        /// <summary>
        /// Chains to the private constructor so the UI is built before the two controllers are
        /// stored. Nothing reads the controllers until OnShown.
        /// </summary>
        public CommonOptionsContainerControl(IConfigFileControllerSingleton configFileController, IChooseConfigurationControllerSingleton chooseConfigurationController) : this()
        {
            ConfigFileController = configFileController;
            ChooseConfigurationController = chooseConfigurationController;
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // In the designer the usage mode is not Runtime and the controllers are not supplied,
            // so loading is skipped there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                try
                {
                    this.SuspendLayout();
                    this.LoadData();
                    this.LoadConfigurations();
                    // Attached only after LoadConfigurations has set SelectedItem. Attaching it
                    // earlier would run OnConfigChanged for that initial selection.
                    this.txtConfigFilesList.SelectedValueChanged += new EventHandler(this.OnConfigChanged);
                }
                finally
                {
                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Wykonuje zamianę konfiguracji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConfigChanged(object sender, EventArgs e)
        {
            // Paths are compared after ToLower, so "Config.XML" and "config.xml" count as the same
            // file and nothing is reloaded. A non-configuration item or a null selection also does
            // nothing.
            if (this.txtConfigFilesList.SelectedItem is IChooseConfigurationItem configurationItem && !configurationItem.FilePath.ToLower().Equals(ConfigFileController.ConfigFile.FilePath.ToLower()))
            {
                // The outgoing file is saved before the new one replaces
                // ConfigFileController.ConfigFile; otherwise edits made through this control would
                // be lost.
                ConfigFileController.Save();
                ConfigFileController.LoadConfigFile(configurationItem.FilePath, true);

                if (this.MainForm<RibbonForm>() is RibbonForm ribbonForm)
                {
                    if (ribbonForm.GetControl<BackstageViewControl>() is BackstageViewControl backstageViewControl)
                    {
                        var newDocsTab = (BackstageViewItem)backstageViewControl.GetTab("tabNewDocs");
                        // The new-documents tab is disabled only when the chosen item's
                        // VersionText equals the description of LegislatorVersion.Kancelaria, and
                        // is enabled for every other version.
                        newDocsTab.Enabled = configurationItem.VersionText != LegislatorVersion.Kancelaria.GetDescription();


                        // Odśwież informacje o zalogowanym użytkowniku
                        var userControls = backstageViewControl.GetControls<LegislatorUserControl>();
                        if (userControls.IsNotNull())
                        {
                            foreach (var backstageViewLegislatorSelection in userControls)
                            {
                                // Only controls that have already loaded data are reloaded, so
                                // controls that were never opened keep deferring their load.
                                if (backstageViewLegislatorSelection.DataLoaded)
                                {
                                    backstageViewLegislatorSelection.LoadData();
                                }
                            }
                        }

                        var recentItems = backstageViewControl.GetControls<LegislatorRecentItemControl>();
                        if (recentItems.IsNotNull())
                        {
                            foreach (var backstageViewRecentItems in recentItems)
                            {
                                // Every recent-item control except the one named
                                // "OptionsContentControl" is cleared, because its contents
                                // belonged to the previous configuration.
                                if (!backstageViewRecentItems.Name.Equals("OptionsContentControl"))
                                {
                                    backstageViewRecentItems.Clear(true);
                                }
                            }
                        }

                        (backstageViewControl as ILegislatorBackstageView).UpdateUserInfo();
                        (backstageViewControl as ILegislatorBackstageView).SelectDefaultTab();
                    }
                }
            }
        }

        /// <summary>
        /// Ładuje dane opcji programy
        /// </summary>
        public override void LoadData()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Prevents re-entry if loading triggers another LoadData call while one is already
                // running. The finally block always clears the flag, even when a step throws.
                if (DataLoading)
                {
                    return;
                }

                try
                {
                    DataLoading = true;
                    var opt = ConfigFileController.ConfigFile;
                    // Converts the stored skin name to a list position. An empty name falls back
                    // to the skin currently in use.
                    this.txtSkinName.SelectedIndex = this.GetSkinIndex(opt.Register.Skin);
                    this.txtInitials.EditValue = opt.EditorSettings.Initials;
                    this.txtPhone.EditValue = opt.EditorSettings.UserPhone;
                    this.txtPosition.EditValue = opt.EditorSettings.UserFunction;
                    this.txtUserName.EditValue = opt.EditorSettings.UserName;
                    this.txtOrganizationalUnit.EditValue = opt.EditorSettings.UserOrganizationalUnit;
                    // The stored number is used directly as the radio position. The designer
                    // defines items 0 to 5 in the same order.
                    this.DefaultTab.SelectedIndex = opt.EditorSettings.DefaultTab;
                    this.UseMicrosoftEdge.Checked = opt.EditorSettings.UseMicrosoftEdge;

                    // Runs after the values are filled, so disabled editors still show the stored
                    // data.
                    SetUserDataControlsEnabled();

                    // Called last, after all the fields above have been filled.
                    base.LoadData();
                }
                finally
                {
                    DataLoading = false;
                }
            }
        }

        public void SetUserDataControlsEnabled()
        {
            // When GetUserDataFromAD is set, the five personal-data editors are disabled and the
            // user cannot change them. This method is public so it can be called again after that
            // flag changes.
            this.txtUserName.Enabled = this.txtInitials.Enabled = this.txtPosition.Enabled = this.txtOrganizationalUnit.Enabled = this.txtPhone.Enabled = !ConfigFileController.ConfigFile.EditorSettings.GetUserDataFromAD;
        }

        private void LoadConfigurations()
        {
            if (ChooseConfigurationController.IsNotNull())
            {
                var configurations = ChooseConfigurationController.GetConfigurations();
                this.txtConfigFilesList.Properties.Items.Clear();
                foreach (var item in configurations)
                {
                    this.txtConfigFilesList.Properties.Items.Add(item);
                    // If several items match the current path, the last one stays selected. If
                    // none matches, nothing is selected.
                    if (item.FilePath.ToLower().Equals(ConfigFileController.ConfigFile.FilePath.ToLower()))
                    {
                        this.txtConfigFilesList.SelectedItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// pobiera nazwę szablonu
        /// </summary>
        /// <returns></returns>
        private string GetSkinName()
        {
            // The starting value equals the case 2 result, so index -1 (nothing selected) or any
            // other position gives the same skin as position 2.
            var skin = "Office 2013 Dark Gray";
            switch (this.txtSkinName.SelectedIndex)
            {
                case 0:
                    skin = "Office 2013";
                    break;
                case 1:
                    skin = "Office 2013 Light Gray";
                    break;
                case 2:
                    skin = "Office 2013 Dark Gray";
                    break;
                case 3:
                    skin = "Office 2016 Colorful";
                    break;
                case 4:
                    skin = "Office 2016 Dark";
                    break;
                case 5:
                    skin = "Office 2016 Black";
                    break;
            }
            return skin;
        }

        /// <summary>
        /// pobiera index szablonu
        /// </summary>
        /// <returns></returns>
        private int GetSkinIndex(string skinName = null)
        {
            // A null or empty argument reads the skin currently applied in the running program.
            if (skinName.IsNullOrEmpty())
            {
                skinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
            }
            switch (skinName)
            {
                case "Office 2013":
                    return 0;
                case "Office 2013 Light Gray":
                    return 1;
                case "Office 2013 Dark Gray":
                    return 2;
                case "Office 2016 Colorful":
                    return 3;
                case "Office 2016 Dark":
                    return 4;
                case "Office 2016 Black":
                    return 5;
                default:
                    // An unknown skin name maps to position 2, the same default that GetSkinName
                    // uses, so the two mappings stay consistent.
                    return 2;
            }
        }

        private void txtSkinName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes are written back only once IsShown is set. Before that, value changes are
            // ignored and the configuration is not touched.
            if (this.IsShown)
            {
                // The skin is applied to the whole program immediately and also stored in the
                // configuration, so it is kept when the file is saved.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = GetSkinName();

                ConfigFileController.ConfigFile.Register.Skin = GetSkinName();
            }
        }

        private void txtUserName_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                // The handlers for the text editors copy the editor text into the matching
                // EditorSettings field. Nothing is saved to disk here; saving happens elsewhere,
                // for example in OnConfigChanged before another file is loaded.
                ConfigFileController.ConfigFile.EditorSettings.UserName = (sender as TextEdit).Text;
            }
        }

        private void txtInitials_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.EditorSettings.Initials = (sender as TextEdit).Text;
            }
        }

        private void txtPosition_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.EditorSettings.UserFunction = (sender as TextEdit).Text;
            }
        }

        private void txtPhone_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.EditorSettings.UserPhone = (sender as TextEdit).Text;
            }
        }

        private void txtOrganizationalUnit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.EditorSettings.UserOrganizationalUnit = (sender as TextEdit).Text;
            }
        }

        private void DefaultTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                // The selected position is stored as is, and LoadData later uses it unchanged as
                // SelectedIndex.
                ConfigFileController.ConfigFile.EditorSettings.DefaultTab = this.DefaultTab.SelectedIndex;
            }
        }

        private void UseMicrosoftEdge_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.EditorSettings.UseMicrosoftEdge = this.UseMicrosoftEdge.Checked;
            }
        }

        /// <summary>
        /// Zwalnia wykorzystywane zasoby.
        /// </summary>
        /// <param name="disposing">True jeśli zarządzalne zasoby powinny zostać zwolnione; false w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it exists and then lets the base
            // class release the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSkinName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.txtInitials = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtPosition = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblConfigFilesList = new DevExpress.XtraEditors.LabelControl();
            this.txtConfigFilesList = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtOrganizationalUnit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.DefaultTab = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtDomainUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.UseMicrosoftEdge = new DevExpress.XtraEditors.CheckEdit();
            this.btnInstallRuntime = new SimpleButton();
            ((ISupportInitialize)(this.txtSkinName.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtInitials.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtPosition.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtConfigFilesList.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtOrganizationalUnit.Properties)).BeginInit();
            ((ISupportInitialize)(this.DefaultTab.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtDomainUserName.Properties)).BeginInit();
            ((ISupportInitialize)(this.UseMicrosoftEdge.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSkinName
            // 
            this.txtSkinName.Location = new System.Drawing.Point(23, 42);
            this.txtSkinName.Name = "txtSkinName";
            this.txtSkinName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtSkinName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtSkinName.Size = new System.Drawing.Size(318, 20);
            this.txtSkinName.TabIndex = 0;
            this.txtSkinName.SelectedIndexChanged += new System.EventHandler(this.txtSkinName_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(23, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(200, 19);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Motyw programu Legislator:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(23, 79);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(105, 19);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Personalizacja:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(23, 133);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(75, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Imię i nazwisko:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(123, 130);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(218, 20);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // txtInitials
            // 
            this.txtInitials.Location = new System.Drawing.Point(123, 156);
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Size = new System.Drawing.Size(73, 20);
            this.txtInitials.TabIndex = 2;
            this.txtInitials.EditValueChanged += new System.EventHandler(this.txtInitials_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(23, 159);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(39, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Inicjały:";
            // 
            // txtPosition
            // 
            this.txtPosition.Location = new System.Drawing.Point(123, 182);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(218, 20);
            this.txtPosition.TabIndex = 3;
            this.txtPosition.EditValueChanged += new System.EventHandler(this.txtPosition_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(23, 185);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(58, 13);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Stanowisko:";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(123, 234);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(218, 20);
            this.txtPhone.TabIndex = 5;
            this.txtPhone.EditValueChanged += new System.EventHandler(this.txtPhone_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(23, 237);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(40, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Telefon:";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Enabled = false;
            this.labelControl7.Location = new System.Drawing.Point(123, 260);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(218, 39);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "Dane używane podczas wysyłania zgłoszeń do Biura Obsługi Klienta Firma Przykładowa Sp. z o.o" +
    ". oraz w trybie śledzenia zmian modułu Proces.";
            // 
            // lblConfigFilesList
            // 
            this.lblConfigFilesList.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblConfigFilesList.Appearance.Options.UseFont = true;
            this.lblConfigFilesList.Location = new System.Drawing.Point(23, 303);
            this.lblConfigFilesList.Name = "lblConfigFilesList";
            this.lblConfigFilesList.Size = new System.Drawing.Size(94, 19);
            this.lblConfigFilesList.TabIndex = 13;
            this.lblConfigFilesList.Text = "Konfiguracja:";
            // 
            // txtConfigFilesList
            // 
            this.txtConfigFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfigFilesList.Location = new System.Drawing.Point(23, 328);
            this.txtConfigFilesList.Name = "txtConfigFilesList";
            this.txtConfigFilesList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtConfigFilesList.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtConfigFilesList.Size = new System.Drawing.Size(723, 20);
            this.txtConfigFilesList.TabIndex = 6;
            // 
            // txtOrganizationalUnit
            // 
            this.txtOrganizationalUnit.Location = new System.Drawing.Point(123, 208);
            this.txtOrganizationalUnit.Name = "txtOrganizationalUnit";
            this.txtOrganizationalUnit.Size = new System.Drawing.Size(218, 20);
            this.txtOrganizationalUnit.TabIndex = 4;
            this.txtOrganizationalUnit.EditValueChanged += new System.EventHandler(this.txtOrganizationalUnit_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(23, 211);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(68, 13);
            this.labelControl8.TabIndex = 15;
            this.labelControl8.Text = "Komórka org.:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(30, 391);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(272, 13);
            this.labelControl9.TabIndex = 73;
            this.labelControl9.Text = "Po uruchomieniu programu, domyślnie otwieraj zakładkę:";
            // 
            // DefaultTab
            // 
            this.DefaultTab.Location = new System.Drawing.Point(30, 410);
            this.DefaultTab.Name = "DefaultTab";
            this.DefaultTab.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.DefaultTab.Properties.Appearance.Options.UseBackColor = true;
            this.DefaultTab.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DefaultTab.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Aktualności"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Najczęściej używane"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Ostatnio używane"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Nowe"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Nowe na karcie \"Dodatki\""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(5, "Nowe na karcie \"Szablony\"")});
            this.DefaultTab.Size = new System.Drawing.Size(295, 140);
            this.DefaultTab.TabIndex = 72;
            this.DefaultTab.SelectedIndexChanged += new System.EventHandler(this.DefaultTab_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new System.Drawing.Point(23, 366);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(38, 19);
            this.labelControl10.TabIndex = 71;
            this.labelControl10.Text = "Inne:";
            // 
            // txtDomainUserName
            // 
            this.txtDomainUserName.Enabled = false;
            this.txtDomainUserName.Location = new System.Drawing.Point(123, 104);
            this.txtDomainUserName.Name = "txtDomainUserName";
            this.txtDomainUserName.Size = new System.Drawing.Size(218, 20);
            this.txtDomainUserName.TabIndex = 74;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(23, 107);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(98, 13);
            this.labelControl11.TabIndex = 75;
            this.labelControl11.Text = "Nazwa użytkownika:";
            // 
            // UseMicrosoftEdge
            // 
            this.UseMicrosoftEdge.Location = new System.Drawing.Point(28, 556);
            this.UseMicrosoftEdge.Name = "UseMicrosoftEdge";
            this.UseMicrosoftEdge.Properties.Caption = "Używaj Microsoft Edge (Chrominium) jeżeli został zainstalowany";
            this.UseMicrosoftEdge.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.UseMicrosoftEdge.Size = new System.Drawing.Size(368, 19);
            this.UseMicrosoftEdge.TabIndex = 76;
            this.UseMicrosoftEdge.CheckedChanged += new System.EventHandler(this.UseMicrosoftEdge_CheckedChanged);
            // 
            // btnInstallRuntime
            // 
            this.btnInstallRuntime.Location = new System.Drawing.Point(30, 581);
            this.btnInstallRuntime.Name = "btnInstallRuntime";
            this.btnInstallRuntime.Size = new System.Drawing.Size(366, 23);
            this.btnInstallRuntime.TabIndex = 77;
            this.btnInstallRuntime.Text = "Zainstaluj komponent Microsoft Edge WebView2 Runtime";
            this.btnInstallRuntime.Click += new System.EventHandler(this.btnInstallRuntime_Click);
            // 
            // CommonOptionsContainerControl
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnInstallRuntime);
            this.Controls.Add(this.UseMicrosoftEdge);
            this.Controls.Add(this.txtDomainUserName);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.DefaultTab);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.txtOrganizationalUnit);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.txtConfigFilesList);
            this.Controls.Add(this.lblConfigFilesList);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtPosition);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtInitials);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSkinName);
            this.Name = "CommonOptionsContainerControl";
            this.Size = new System.Drawing.Size(767, 779);
            ((ISupportInitialize)(this.txtSkinName.Properties)).EndInit();
            ((ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((ISupportInitialize)(this.txtInitials.Properties)).EndInit();
            ((ISupportInitialize)(this.txtPosition.Properties)).EndInit();
            ((ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((ISupportInitialize)(this.txtConfigFilesList.Properties)).EndInit();
            ((ISupportInitialize)(this.txtOrganizationalUnit.Properties)).EndInit();
            ((ISupportInitialize)(this.DefaultTab.Properties)).EndInit();
            ((ISupportInitialize)(this.txtDomainUserName.Properties)).EndInit();
            ((ISupportInitialize)(this.UseMicrosoftEdge.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnInstallRuntime_Click(object sender, EventArgs e)
        {
            // Passes a fixed web address to the operating system shell, which opens it in the
            // default handler. The control does not check whether the install succeeds.
            Process.Start("https://go.microsoft.com/fwlink/p/?LinkId=2124703");
        }

        #endregion

        private ComboBoxEdit txtSkinName;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private TextEdit txtUserName;
        private TextEdit txtInitials;
        private LabelControl labelControl4;
        private TextEdit txtPosition;
        private LabelControl labelControl5;
        private TextEdit txtPhone;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl lblConfigFilesList;
        /// <summary>
        /// Its items are the IChooseConfigurationItem objects added in LoadConfigurations, not
        /// strings, so OnConfigChanged can read FilePath and VersionText from SelectedItem.
        /// </summary>
        private ComboBoxEdit txtConfigFilesList;
        private TextEdit txtOrganizationalUnit;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        /// <summary>
        /// The positions of these radio items are the values stored in EditorSettings.DefaultTab.
        /// </summary>
        private RadioGroup DefaultTab;
        private LabelControl labelControl10;
        private TextEdit txtDomainUserName;
        private LabelControl labelControl11;
        private CheckEdit UseMicrosoftEdge;
        private IContainer components;
        private SimpleButton btnInstallRuntime;
    }
}
