/*
 * Binds the activation settings page to the shared configuration object: the editors show the
 * login, the default journal and four licence keys, and each edit writes straight back into
 * `ConfigFileController.ConfigFile`. `LoadData` fills the editors from the configuration.
 * `OnShown` then runs the four key handlers so each status label reflects the loaded keys. Key
 * handlers store the text, ask `ValidateKey` to check it through the licence validator, and mark
 * the key valid only on success. Pasting a licence e-mail into the memo extracts keys with a
 * regular expression and copies them into the key fields, whose own handlers then validate them.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Solmeren.Common.Enumerations;
using Legislator.Configuration.Models;
using CommonShared.Extensions;
using Solmeren.Common.Extensions;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// Kontrolka kontenera form aktywacji.
    /// </summary>
    public partial class ActivationOptionsContainerControl : LegislatorUserControl, IActivationOptionsContainerControl
    {
        /// <summary>
        /// A match must start at a Standard key line and can then pick up Premium, Magic and Proces
        /// lines, in that order only. Each key is seven groups of eight digits joined by hyphens,
        /// and " Klucz" before the colon is optional. An absent key is skipped: for Standard and
        /// Magic lines separated only by whitespace, the Standard and Magic groups succeed and
        /// Premium and Proces do not. Any other text between key lines ends the match. Without a
        /// Standard line nothing matches.
        /// </summary>
        private const string PATTERN = @"(Legislator\sStandard(\sKlucz)?\:\s(?<Standard>[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}))(\s+)?(\n)?(Legislator\sPremium(\sKlucz)?\:\s(?<Premium>[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}))?(\s+)?(\n)?(Legislator\sMagic(\sKlucz)?\:\s(?<Magic>[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}))?(\s+)?(\n)?(Legislator\sProces(\sKlucz)?\:\s(?<Proces>[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}))?";
        /// <summary>
        /// Same key shape, but a single key labelled Demo; the e-mail handler copies it into the
        /// Standard field.
        /// </summary>
        private const string PATTERN_DEMO = @"(Legislator\sDemo(\sKlucz)?\:\s(?<Demo>[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}-[0-9]{8}))";

        #region Kontrolki

        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit txtJournal;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtStandard;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtPremium;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtMagic;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private TextEdit txtProces;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private MemoEdit txtEmail;
        private LabelControl lblStandard;
        private LabelControl lblPremium;
        private LabelControl lblMagic;
        private LabelControl lblProces;
        private XtraScrollableControl xtraScrollableControl1;

        #endregion

        #region Właściwości
        
        /// <summary>
        /// Set only by the public constructor; the private constructor leaves this and the other
        /// two services null.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; private set; }

        /// <summary>
        /// When false, `ValidateKey` skips the validator and reports success for any non-empty
        /// text.
        /// </summary>
        public bool ValidateOnEnter { get; set; }

        /// <summary>
        /// Checks only that the controller exists; `ConfigFile` and `MineroLogin` are dereferenced
        /// without a null check.
        /// </summary>
        public bool UserNameIsNotNull { get { return ConfigFileController.IsNotNull() && ConfigFileController.ConfigFile.MineroLogin.Login.IsNotNullOrEmpty(); } }

        public bool PasswordIsNotNull { get { return ConfigFileController.IsNotNull() && ConfigFileController.ConfigFile.MineroLogin.EncryptedPassword.IsNotNullOrEmpty(); } }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Builds the UI only; the public constructor chains here through `this()` before storing
        /// its services.
        /// </summary>
        private ActivationOptionsContainerControl()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            BackColor = Color.Transparent;

            // The combo holds journal descriptions, not enum values.
            // `txtJournal_SelectedValueChanged` maps the chosen text back with
            // `GetEnumByDescription`, so these strings must match the enum descriptions.
            var jurnals = OfficialJournalExtensions.GetOfficialJournalDescriptionsAssignedPublishAddress().ToArray();
            txtJournal.Properties.Items.AddRange(jurnals);

            // Shown as grey prompt text only while the memo is empty. The placeholder keys are
            // letters, so the prompt itself never matches `PATTERN`.
            txtEmail.Properties.NullValuePrompt =
                "Szanowni Państwo" + "\r\n" +
                "Dziękujemy za zakup licencji Edytor Aktów Prawnych XML Legislator." + "\r\n" +
                "\r\n" +
                "Instalator aplikacji można pobrać w poniższych lokalizacjach:" + "\r\n" +
                "Instalator MSI: http://downloads.example/download/legislator/legislator.2.2.0.0.msi" + "\r\n" +
                "Archiwum ZIP http://downloads.example/download/legislator/legislator.zip" + "\r\n" +
                "\r\n" +
                "Produkt: Legislator Magic" + "\r\n" +
                "Rodzaj Licencji: Licencja stanowiskowa" + "\r\n" +
                "Ilość Licencji: X" + "\r\n" +
                "Data Początku: YYYY-MM-DD" + "\r\n" +
                "Data Ważności: YYYY-MM-DD" + "\r\n" +
                "Nip Instytucji: 0000000000" + "\r\n" +
                "Legislator Standard Klucz: XXXXXXXX-XXXXXXXX-XXXXXXXX-XXXXXXXX-XXXXXXXX-XXXXXXXX-XXXXXXXX" + "\r\n" +
                "Legislator Premium Klucz: YYYYYYYY-YYYYYYYY-YYYYYYYY-YYYYYYYY-YYYYYYYY-YYYYYYYY-YYYYYYYY" + "\r\n" +
                "Legislator Magic Klucz: ZZZZZZZZ-ZZZZZZZZ-ZZZZZZZZ-ZZZZZZZZ-ZZZZZZZZ-ZZZZZZZZ-ZZZZZZZZ" + "\r\n" +
                "Legislator Proces Klucz: TTTTTTTT-TTTTTTTT-TTTTTTTT-TTTTTTTT-TTTTTTTT-TTTTTTTT-TTTTTTTT";
        }

        public ActivationOptionsContainerControl(IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController, ILicenseKeyValidatorControllerSingleton validator) 
            : this()
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
            LicenseKeyValidatorController = validator;
        }

        #endregion

        /// <summary>
        /// Runs only at runtime, never in the designer. `DataLoading` guards against re-entry and
        /// is reset in `finally` even if reading the configuration throws. The password editor is
        /// not filled from the configuration.
        /// </summary>
        public override void LoadData()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                if (DataLoading)
                    return;
                try
                {
                    this.SuspendLayout();
                    DataLoading = true;

                    var configFile = ConfigFileController.ConfigFile;

                    // Setting `EditValue` raises the editors' change events; those handlers act
                    // only when `IsShown` is true.
                    txtUserName.EditValue = configFile.MineroLogin.Login;
                    txtJournal.EditValue = configFile.Register.Journal.GetDescription();

                    txtStandard.EditValue = configFile.StandardKey.Key;
                    txtPremium.EditValue = configFile.PremiumKey.Key;
                    txtMagic.EditValue = configFile.MagicKey.Key;
                    txtProces.EditValue = configFile.ProcessKey.Key;

                    base.LoadData();
                }
                finally
                {
                    DataLoading = false;
                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Rejestruje procedurę obsługi zdarzenia Shown.
        /// </summary>
        protected override void OnShown(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Loading comes first so the handlers below validate the stored keys rather than
                // empty editors.
                LoadData();

                // Called directly, not through events, so each label gets its status text even
                // when the loaded value raised no change event.
                txtStandard_EditValueChanged(sender, e);
                txtPremium_EditValueChanged(sender, e);
                txtMagic_EditValueChanged(sender, e);
                txtProces_EditValueChanged(sender, e);
            }
        }

        #region Metody

        /// <summary>
        /// Returns true only for an accepted key and writes the outcome into `label`. Empty input,
        /// a rejected key and any exception all return false. Callers here pass no
        /// `showExceptions`, so exceptions are swallowed silently.
        /// </summary>
        private bool ValidateKey(TextEdit input, LabelControl label, LicenseType type, bool showExceptions = false)
        {
            try
            {
                if (!this.ValidateOnEnter)
                {
                    // In this mode "abc" gives an empty label and true, while empty text gives
                    // "Brak klucza!" and still true.
                    label.Text = input.Text.IsNotNullOrEmpty() ? string.Empty : "Brak klucza!";
                    return true;
                }

                string info = string.Empty;

                if (input.Text.IsNotNullOrEmpty())
                {
                    // Checks against the tax id of the default institution; on rejection `info`
                    // carries the message shown in the label.
                    if (LicenseKeyValidatorController.IsValid(input.Text, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, type, out info))
                    {
                        // `KeyInfo` is state on the validator that the preceding `IsValid` call
                        // fills in, so it must be read right after that call.
                        var keyInfo = LicenseKeyValidatorController.KeyInfo;

                        string licenseInfoInfo = "Klucz jest prawidłowy. ";

                        licenseInfoInfo += string.Concat(keyInfo.Type.GetDescription(), ". ");

                        if (keyInfo.IndefiniteKey)
                            licenseInfoInfo += "Klucz bezterminowy. ";

                        // Example: an indefinite, expired key builds "Klucz jest prawidłowy.
                        // <type>. Klucz bezterminowy. Brak wsparcia technicznego. Aktualizacje do
                        // dnia: <date> ".
                        if (keyInfo.ExpiredKey && keyInfo.IndefiniteKey)
                            licenseInfoInfo += "Brak wsparcia technicznego. ";

                        licenseInfoInfo += keyInfo.IndefiniteKey ? "Aktualizacje do dnia: " : "Data ważności: ";
                        licenseInfoInfo += string.Concat(keyInfo.ExpirationDate.GetDateName(), " ");

                        // A limit of zero adds no count. A positive limit on a Processor key is
                        // shown as unlimited rather than as the number.
                        if (keyInfo.UserLimit > 0)
                            licenseInfoInfo += string.Concat("Ilość licencji: ",
                                keyInfo.Type == LicenseType.Processor ?
                                    "Nieograniczona" :
                                    keyInfo.UserLimit.ToString(), ". ");

                        label.Text = licenseInfoInfo;
                        // Success uses a disabled label with the default colour; errors below
                        // enable the label and use `GetErrorColor`, which keeps the two states
                        // visually distinct.
                        label.Enabled = false;
                        label.ResetForeColor();

                        return true;
                    }

                    // A rejected key keeps the validator's message and falls through to return
                    // false.
                    label.Text = info;
                    label.Enabled = true;
                    label.ForeColor = GetErrorColor();
                }
                else
                {
                    // Wyświetli komunikat tylko dla wersji Standard.
                    if (type == LicenseType.Standard)
                        label.Text = "Brak klucza do wersji Standard. Aplikacja pracuje w trybie Przeglądarki Aktów Prawnych.";
                    else
                        label.Text = "Brak klucza!";
                }
            }
            catch (Exception exception)
            {
                if (showExceptions)
                    MessageBoxController.ShowException(exception);
            }

            return false;
        }

        #endregion

        #region Zdarzenia

        private void txtEmail_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                try
                {
                    // Exact substring test: a Demo line without " Klucz" goes to the `PATTERN`
                    // branch instead, where it cannot match.
                    if (txtEmail.Text.Contains("Legislator Demo Klucz"))
                    {
                        var regex = new Regex(PATTERN_DEMO, RegexOptions.Multiline);

                        Match match = regex.Match(txtEmail.Text);

                        // The user must confirm before any field is overwritten; answering No
                        // leaves every key field unchanged.
                        if (match.IsNotNull() &&
                            match.Success &&
                            MessageBoxController.ShowQuestion("We wskazanym ciągu znaleziono klucz programu Legislator. Czy wkleić go we właściwe pola ?") == DialogResult.Yes)
                        {
                            Group group;

                            group = match.Groups["Demo"];

                            if (group.IsNotNull() &&
                                group.Success)
                            {
                                // Assigning `Text` raises `txtStandard_EditValueChanged`, so the
                                // pasted key is validated and stored immediately.
                                txtStandard.Text = group.Value;
                            }
                        }
                    }
                    else
                    {
                        // Any exception here is swallowed by the empty `catch`, leaving fields as
                        // they were at that point.
                        var regex = new Regex(PATTERN, RegexOptions.Multiline);

                        Match match = regex.Match(txtEmail.Text);

                        if (match.IsNotNull() &&
                            match.Success &&
                            MessageBoxController.ShowQuestion("We wskazanym ciągu znaleziono klucze programu Legislator. Czy wkleić je we właściwe pola ?") == DialogResult.Yes)
                        {
                            Group group;

                            // Each group is copied only if it matched, so keys missing from the
                            // e-mail keep their current field values. Each assignment triggers
                            // that field's own validating handler.
                            group = match.Groups["Standard"];

                            if (group.IsNotNull() &&
                                group.Success)
                            {
                                txtStandard.Text = group.Value;
                            }

                            group = match.Groups["Premium"];

                            if (group.IsNotNull() &&
                                group.Success)
                            {
                                txtPremium.Text = group.Value;
                            }

                            group = match.Groups["Magic"];

                            if (group.IsNotNull() &&
                                group.Success)
                            {
                                txtMagic.Text = group.Value;
                            }

                            group = match.Groups["Proces"];

                            if (group.IsNotNull() &&
                                group.Success)
                            {
                                txtProces.Text = group.Value;
                            }
                        }
                    }
                }
                catch
                {

                }
            }
        }

        private void txtStandard_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                ValidateStandardKey();
            }
        }

        /// <summary>
        /// Public so other code can re-run the check. The key text is stored before validation, so
        /// even a rejected key is saved.
        /// </summary>
        public bool ValidateStandardKey()
        {
            ConfigFileController.ConfigFile.StandardKey.Key = txtStandard.Text;
            
            if (txtStandard.Text.IsNotNullOrEmpty())
            {
                // Only the Standard family of types is checked here; any other type gets the
                // wrong-version message without calling `ValidateKey`.
                LicenseType licenseType = LicenseKeyValidatorController.GetLicenseType(txtStandard.Text);

                if (licenseType == LicenseType.Standard ||
                    licenseType == LicenseType.StandardSet ||
                    licenseType == LicenseType.StandardNumber ||
                    licenseType == LicenseType.StandardDemo)
                {
                    if (ValidateKey(txtStandard, lblStandard, licenseType))
                    {
                        // Only success changes these flags; a failed check leaves `IsFreeVersion`
                        // and `IsValid` as they were before. The type is stored as its integer
                        // value.
                        ConfigFileController.ConfigFile.Register.IsFreeVersion = false;
                        ConfigFileController.ConfigFile.StandardKey.IsValid = true;
                        ConfigFileController.ConfigFile.StandardKey.LicenseType = (int)licenseType;
                    }
                }
                else
                {
                    lblStandard.Text = "Klucz nie jest przeznaczony do tej wersji";
                    lblStandard.Enabled = true;
                    lblStandard.ForeColor = GetErrorColor();
                }
            }

            // The result comes from the key object's own `Valid()`, not directly from the checks
            // above.
            return ConfigFileController.ConfigFile.StandardKey.Valid();
        }

        private void txtPremium_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                // Unlike Standard, the Premium key goes straight to `ValidateKey` with a fixed
                // type and no type lookup first.
                ConfigFileController.ConfigFile.PremiumKey.Key = txtPremium.Text;

                if (ValidateKey(txtPremium, lblPremium, LicenseType.Premium))
                {
                    ConfigFileController.ConfigFile.PremiumKey.IsValid = true;
                }
            }
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany zawartości kontrolki.
        /// </summary>
        private void txtMagic_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                ConfigFileController.ConfigFile.MagicKey.Key = txtMagic.Text;

                if (ValidateKey(txtMagic, lblMagic, LicenseType.Magic))
                {
                    ConfigFileController.ConfigFile.MagicKey.IsValid = true;
                }
            }
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany zawartości kontrolki.
        /// </summary>
        private void txtProces_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                ConfigFileController.ConfigFile.ProcessKey.Key = txtProces.Text;

                // With an empty Proces field and a valid Premium key, the Premium field's text is
                // checked as a Premium key instead. The result is shown in `lblProces` and marks
                // `ProcessKey` valid.
                if (ConfigFileController.ConfigFile.ProcessKey.Key.IsNullOrWhiteSpace() &&
                    ConfigFileController.ConfigFile.PremiumKey.Valid())
                {
                    if (ValidateKey(txtPremium, lblProces, LicenseType.Premium))
                    {
                        ConfigFileController.ConfigFile.ProcessKey.IsValid = true;
                    }
                }
                else
                {
                    // Otherwise an empty field reaches `ValidateKey`, which labels it "Brak
                    // klucza!" and returns false.
                    if (ValidateKey(txtProces, lblProces, LicenseType.Processor))
                    {
                        ConfigFileController.ConfigFile.ProcessKey.IsValid = true;
                    }
                }
            }
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany zawartości kontrolki.
        /// </summary>
        private void txtUserName_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                // Stored on every keystroke; no validation is applied.
                ConfigFileController.ConfigFile.MineroLogin.Login = txtUserName.Text;
            }
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany zawartości kontrolki.
        /// </summary>
        private void txtPassword_EditValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                try
                {
                    // Any exception from assigning the password is ignored, so the stored password
                    // stays as it was.
                    ConfigFileController.ConfigFile.MineroLogin.Password = txtPassword.Text;
                }
                catch
                {
                    
                }
            }
        }

        private void txtJournal_SelectedValueChanged(object sender, EventArgs e)
        {
            if (IsShown)
            {
                try
                {
                    // A null `EditValue` or unknown description throws into the empty `catch`,
                    // leaving `Journal` unchanged.
                    ConfigFileController.ConfigFile.Register.Journal = System.EnumExtensions.GetEnumByDescription<OfficialJournal>(txtJournal.EditValue.ToString());
                }
                catch
                {

                }
            }
        }

        private Color GetErrorColor()
        {
            // Red text is hard to read on these two dark skins, so yellow is used there. Skin
            // names must match exactly.
            if (UserLookAndFeel.Default.SkinName == "Office 2016 Dark" ||
                UserLookAndFeel.Default.SkinName == "Office 2016 Black")
                return Color.Yellow;

            return Color.Red;
        }

        #endregion
    }
}
