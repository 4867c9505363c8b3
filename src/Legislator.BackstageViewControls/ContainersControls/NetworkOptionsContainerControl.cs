/*
 * Backs an options page that shows proxy and ePUAP communication settings from a shared
 * configuration object and writes user edits back to it. The private constructor builds the
 * designer controls, wires the ePUAP handlers, binds the certificate list and applies colours. The
 * public constructor then stores the configuration controller, so no handler that reads it may run
 * before that assignment. When the page is shown at runtime, LoadData copies the config into the
 * controls. The two ePUAP check boxes switch each other off and enable matching editor groups, and
 * each of their changes is written to the Epuap section.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Solmeren.Common.Interfeces.Networking;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// This options page edits ConfigFileController.ConfigFile directly. Proxy fields are changed
    /// in memory, while ePUAP fields are saved to the file on every edit.
    /// </summary>
    public class NetworkOptionsContainerControl : ContainersControlsBase, INetworkOptionsContainerControl
    {
        #region Constructor

        /// <summary>
        /// Only the public constructor sets this; the private one leaves it null. LoadData and the
        /// handlers that write settings read it without a null check.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// The control tree must exist first, because InitEpuapControls and OnStyleChanged bind and
        /// walk the controls that InitializeComponent creates.
        /// </summary>
        private NetworkOptionsContainerControl()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            BackColor = Color.Transparent;

            InitEpuapControls();

            // Colours are applied once at construction, after every control exists, so group boxes
            // and editors are styled before the page is first shown.
            OnStyleChanged();
        }

        /// <summary>
        /// This chains to the private constructor first, so the layout and event wiring are in
        /// place before the controller is stored.
        /// </summary>
        public NetworkOptionsContainerControl(IConfigFileControllerSingleton configFileController) : this()
        {
            ConfigFileController = configFileController;
        }

        #endregion

        #region ContainersControlsBase

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);

            // In the designer no configuration is available, so data is loaded only at runtime.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime) return;
            // Loading runs on show rather than in the constructor, so by then the public
            // constructor has assigned the controller.
            LoadData();
        }

        #endregion

        /// <summary>
        /// Returns the unexpired certificates from the local machine's personal store, at most one
        /// per thumbprint, in store order. For example, entries A, B and A2 give just [A] when A
        /// and A2 share a thumbprint and B's NotAfter has passed. InitEpuapControls binds this list
        /// once, and the lookup handler calls it again on each selection.
        /// </summary>
        protected List<X509Certificate2> GetCerts()
        {
            var result = new List<X509Certificate2>();
            X509Store store = null;
            try
            {
                // This reads the local machine's personal store, not the current user's. If the
                // store cannot be opened, the list stays empty.
                store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                // The certificates are copied into the list before Close, so the filtering below
                // works on the list and not on the open store.
                result.AddRange(store.Certificates.OfType<X509Certificate2>().ToList());
                store.Close();

                // The thumbprint is the lookup's ValueMember, so it has to be unique in the list.
                // Two store entries with the same thumbprint end up as one, and certificates whose
                // NotAfter has passed are not offered.
                result = result.Where(c => c.NotAfter > DateTime.Now) // tylko niewygasłe certyfikaty
                .GroupBy(g => g.Thumbprint)  //grupuję na podst. czegoś unikalnego, w tym przypadku thumbprint
                .Select(s => s.FirstOrDefault()) // z każdej grupy wybieram pierwszy wynik, który ma ten sam Thumbprint (usuwa certyfikaty posiadające takie same Thumbprint)
                .ToList();
            }
            catch (Exception ex)
            {

            }

            return result;
        }


        /// <summary>
        /// This runs for each change of the lookup's value, including when LoadEpuapOptions assigns
        /// the saved thumbprint. In that case the thumbprint passes the same key check and is saved
        /// again.
        /// </summary>
        private void LueEpuapCerts_EditValueChanged(object sender, EventArgs e)
        {
            // The lookup's value is the Thumbprint string, as set by ValueMember in
            // InitEpuapControls. Null or empty means there is no selection, and nothing is
            // written.
            var value = LueEpuapCerts.EditValue as string;
            if (string.IsNullOrEmpty(value)) return;

            // The certificate store is read again on each selection, so the check runs against the
            // store's current contents rather than the list bound at construction. No match means
            // nothing is saved and no error is shown.
            var cert = GetCerts().FirstOrDefault(x => x.Thumbprint == value);
            if (cert.IsNotNull())
            {
                try
                {
                    // The error text is cleared before the check, so an earlier failure message
                    // goes away once a usable certificate is picked.
                    LueEpuapCerts.ErrorText = null;

                    //test czy pobieranie klucza prywatnego nie rzuci wyjątku
                    var privateKey = cert.PrivateKey;
                    // A null key is turned into an exception, so it reaches the same catch and
                    // message as a key that cannot be read.
                    if (privateKey == null) throw new InvalidOperationException();

                    // The thumbprint is stored only after the key check passes. A failed check
                    // leaves the previously saved thumbprint in the file.
                    var config = ConfigFileController.ConfigFile;
                    config.Epuap.ThumbPrint = value;
                    config.Save();
                }
                catch (Exception ex)
                {
                    // Every failure, including one thrown by Save, lands here and shows the same
                    // message on the lookup.
                    LueEpuapCerts.ErrorText = "Błąd zapisu konfiguracji, wybrany certyfikat nie posiada eksportowanego klucza prywatnego.";
                }
            }

        }

        private void InitEpuapControls()
        {
            // These handlers are attached after InitializeComponent, so the designer's initial
            // values do not trigger them. They use ConfigFileController, which is assigned only
            // after this constructor returns in the public overload.
            ChkUseEpuapLocal.CheckedChanged += ChkUseEpuapLocal_CheckedChanged;
            ChkUseEpuapProxy.CheckedChanged += ChkUseEpuapProxy_CheckedChanged;

            TxtEpuapEntity.EditValueChanged += TxtEpuapEntity_EditValueChanged;
            TxtEpuapDNS.EditValueChanged += TxtEpuapDNS_EditValueChanged;

            TxtEpuapProxy.EditValueChanged += TxtEpuapProxy_EditValueChanged;

            // The certificate list is bound once, when the control is built. Certificates
            // installed later appear only in a new instance.
            LueEpuapCerts.Properties.DataSource = GetCerts();
            LueEpuapCerts.EditValueChanged += LueEpuapCerts_EditValueChanged;
            // The user sees Subject, while EditValue holds Thumbprint, which is a string. This
            // matches the cast to string in the selection handler.
            LueEpuapCerts.Properties.DisplayMember = nameof(X509Certificate2.Subject);
            LueEpuapCerts.Properties.ValueMember = nameof(X509Certificate2.Thumbprint);
            LueEpuapCerts.ToolTip = @"Certyfikat musi posiadać prywatny klucz eksportowalny.";

            BtnTestConnection.Click += BtnTestConnection_Click;
        }

        private void BtnTestConnection_Click(object sender, EventArgs e)
        {
            // With an empty proxy URL, only the warning is shown and no request is made.
            if (TxtEpuapProxy.Text.IsNullOrEmpty())
            {
                MessageBox.Show("Uzupełnij pole tekstowe 'Proxy url'", @"Test połączenia ePUAP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The request runs on the UI thread, so the window blocks until DownloadString
                // returns or fails. The finally block always re-enables the button.
                BtnTestConnection.Enabled = false;
                using (var client = new WebClient())
                {
                    // The test endpoint is the configured proxy URL with "/test" appended.
                    var url = TxtEpuapProxy.Text.Trim().RemoveLastChar("/") + "/test";
                    // A text that is not an absolute URI makes the Uri constructor throw. That
                    // lands in the catch below and is reported the same way as a failed request.
                    var uri = new Uri(url);
                    // The response text is not inspected. A non-success HTTP status makes
                    // DownloadString throw a WebException, so reaching the next line means the
                    // endpoint answered successfully.
                    var str = client.DownloadString(uri);
                }
                MessageBox.Show("Połaczenie prawidłowe", @"Test połączenia ePUAP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd komunikacji", @"Test połączenia ePUAP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                BtnTestConnection.Enabled = true;
            }
        }

        private void ChkUseEpuapLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkUseEpuapLocal.Checked)
            {
                // Example: with proxy on, checking local unchecks the proxy box. Its handler then
                // stores proxy=false and local=false and saves. Control comes back here, stores
                // local=true and proxy=false, and saves a second time.
                ChkUseEpuapProxy.Checked = false;
                // The test button belongs to proxy mode, so it is disabled whenever local mode is
                // switched on.
                BtnTestConnection.Enabled = false;

                TxtEpuapDNS.Enabled = true;
                TxtEpuapEntity.Enabled = true;
                LueEpuapCerts.Enabled = true;
            }
            else if (!ChkUseEpuapLocal.Checked)
            {
                // Unchecking leaves the proxy box and its editors as they are. Only the local
                // editors are disabled.
                TxtEpuapDNS.Enabled = false;
                TxtEpuapEntity.Enabled = false;
                LueEpuapCerts.Enabled = false;
            }
            // The two ePUAP modes are mutually exclusive. Any change to this box clears the proxy
            // flag, and checking it also unchecks the proxy box, whose handler runs and saves in
            // turn.
            ConfigFileController.ConfigFile.Epuap.UseUseEpuapLocal = ChkUseEpuapLocal.Checked;
            ConfigFileController.ConfigFile.Epuap.UseEpuapProxy = false;
            ConfigFileController.ConfigFile.Save();
        }

        private void ChkUseEpuapProxy_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkUseEpuapProxy.Checked)
            {
                ChkUseEpuapLocal.Checked = false;
                // Proxy mode enables only the URL box and the test button. The local editors are
                // not touched here. They are disabled by the local handler, which runs only when
                // unchecking that box actually changes its state.
                TxtEpuapProxy.Enabled = true;
                BtnTestConnection.Enabled = true;
            }
            else if (!ChkUseEpuapProxy.Checked)
            {
                TxtEpuapProxy.Enabled = false;
                BtnTestConnection.Enabled = false;
            }
            // This write must come after line 185. Unchecking the local box re-enters
            // ChkUseEpuapLocal_CheckedChanged, which clears UseEpuapProxy and saves. Writing here
            // afterwards restores the proxy flag, so the last save holds proxy on and local off.
            ConfigFileController.ConfigFile.Epuap.UseEpuapProxy = ChkUseEpuapProxy.Checked;
            ConfigFileController.ConfigFile.Epuap.UseUseEpuapLocal = false;
            ConfigFileController.ConfigFile.Save();
        }

        private void TxtEpuapProxy_EditValueChanged(object sender, EventArgs e)
        {
            var url = TxtEpuapProxy.Text.Trim().RemoveLastChar("/");
            // The stored value is the trimmed text as typed. The connection test builds its
            // request from the text box itself, not from this stored value.
            ConfigFileController.ConfigFile.Epuap.EpuapProxyUrl = TxtEpuapProxy.Text.Trim();
            ConfigFileController.ConfigFile.Save();
        }

        private void ChkUseEpuap_CheckedChanged(object sender, EventArgs e)
        {
            ConfigFileController.ConfigFile.Epuap.UseEpuapProxy = false;
            ConfigFileController.ConfigFile.Epuap.UseUseEpuapLocal = false;
            ConfigFileController.ConfigFile.Save();
        }

        private void SetEpuapControlsStatus(bool state)
        {
        }

        private void TxtEpuapDNS_EditValueChanged(object sender, EventArgs e)
        {
            // The value is trimmed before storing, so leading or trailing spaces never reach the
            // file, though the box itself still shows them.
            ConfigFileController.ConfigFile.Epuap.DnsIdentity = TxtEpuapDNS.Text.Trim();
            ConfigFileController.ConfigFile.Save();
        }


        private void TxtEpuapEntity_EditValueChanged(object sender, EventArgs e)
        {
            // This follows the same trim-and-save pattern as the DNS box, and it runs on each
            // change of the text.
            ConfigFileController.ConfigFile.Epuap.EntityName = TxtEpuapEntity.Text.Trim();
            ConfigFileController.ConfigFile.Save();
        }


        public override void LoadData()
        {
            // LoadData is public, so it repeats the designer check instead of relying on the one
            // in OnShown.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime) return;
            // This guards against re-entry while loading is already in progress. The finally block
            // always clears the flag and resumes layout, even if loading throws.
            if (DataLoading) return;

            try
            {
                // Layout is suspended so the many control updates below lead to a single relayout
                // at ResumeLayout.
                SuspendLayout();
                DataLoading = true;

                var config = ConfigFileController.ConfigFile;
                LoadNetworkOptions(config);
                LoadEpuapOptions(config);

                // The base load runs last, after this page's controls already hold the config
                // values.
                base.LoadData();
            }
            finally
            {
                DataLoading = false;
                ResumeLayout();
            }
        }

        private void LoadNetworkOptions(ConfigFile config)
        {
            var proxyConfig = config.Proxy;
            Address.Text = proxyConfig.Address;
            Local.Checked = proxyConfig.Local;
            // The config holds an int and the spin box a decimal. Port_EditValueChanged converts
            // it back with ToInt.
            Port.Value = proxyConfig.Port;
            // Index 0 is the Internet Explorer defaults item and index 1 is the custom settings
            // item. CustomProxy_SelectedIndexChanged maps them back the same way.
            CustomProxy.SelectedIndex = proxyConfig.CustomProxy ? 1 : 0;
            UseProxy.Checked = proxyConfig.UseProxy;
            // The radio item order must match the ProxyCredentialsType values.
            // CredentialsType_SelectedIndexChanged casts the index back to the enum.
            CredentialsType.SelectedIndex = (int)proxyConfig.CredentialsType;
            UserName.Text = proxyConfig.UserName;
            Password.Text = proxyConfig.Password;
            Domain.Text = proxyConfig.Domain;
            // This value belongs to EditorSettings, not Proxy. It is loaded here because its check
            // box sits on this page.
            GetUserDataFromAD.Checked = config.EditorSettings.GetUserDataFromAD;
        }

        private void LoadEpuapOptions(ConfigFile config)
        {
            // Setting Checked here fires the CheckedChanged handlers, which have no IsShown or
            // DataLoading guard. Loading can therefore rewrite and save the ePUAP flags in the
            // config file.
            ChkUseEpuapProxy.Checked = config.Epuap.UseEpuapProxy;
            // The handlers write to the same config object, so this reads the flag after the proxy
            // line above may already have run its handler. Example: a file with both flags true,
            // loaded while both boxes are unchecked, checks proxy. The proxy handler stores
            // local=false and saves, so this line sets local to false and the file ends with proxy
            // only.
            ChkUseEpuapLocal.Checked = config.Epuap.UseUseEpuapLocal;
            // An empty thumbprint from the file is ignored by the lookup handler, so nothing is
            // saved back for it.
            LueEpuapCerts.EditValue = config.Epuap.ThumbPrint;
            TxtEpuapEntity.Text = config.Epuap.EntityName;
            TxtEpuapDNS.Text = config.Epuap.DnsIdentity;
            TxtEpuapProxy.Text = config.Epuap.EpuapProxyUrl;
            // With neither flag set, all five ePUAP editors start disabled, including the proxy
            // URL box and the test button.
            if (!config.Epuap.UseUseEpuapLocal && !config.Epuap.UseEpuapProxy)
            {
                TxtEpuapProxy.Enabled = false;
                BtnTestConnection.Enabled = false;
                LueEpuapCerts.Enabled = false;
                TxtEpuapEntity.Enabled = false;
                TxtEpuapDNS.Enabled = false;
            }
            // These blocks run in order. If the file has both flags set, the proxy block runs last
            // and decides which controls are enabled.
            if (config.Epuap.UseUseEpuapLocal)
            {
                TxtEpuapProxy.Enabled = false;
                BtnTestConnection.Enabled = false;
                LueEpuapCerts.Enabled = true;
                TxtEpuapEntity.Enabled = true;
                TxtEpuapDNS.Enabled = true;
            }

            if (config.Epuap.UseEpuapProxy)
            {
                TxtEpuapProxy.Enabled = true;
                BtnTestConnection.Enabled = true;
                LueEpuapCerts.Enabled = false;
                TxtEpuapEntity.Enabled = false;
                TxtEpuapDNS.Enabled = false;
            }
        }

        #region Style and Settings

        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

            // Both colours come from the base class. Captions and borders use the Dark1 variant of
            // the background.
            Color back = GetBackgroundColor();
            Color fore = GetForeColor();

            // Styling reaches only controls nested in GroupControls. Editors placed directly on
            // this control keep their designer look.
            this.GetControls<GroupControl>().ToList().ForEach(x =>
          {
              // Taking the group box off the default look and feel and giving it the Office2003
              // style lets the caption and body colours set below show instead of skin colours.
              x.LookAndFeel.UseDefaultLookAndFeel = false;
              x.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
              x.AppearanceCaption.BackColor = back.Dark1();
              x.AppearanceCaption.ForeColor = fore;
              x.Appearance.BackColor = back;
              x.Appearance.ForeColor = fore;
              x.Appearance.BorderColor = back.Dark1();

              x.GetControls<BaseEdit>().ToList().ForEach(c =>
              {
                  c.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
                  // Editors copy the application's current skin name but stop following later
                  // changes to the default look and feel. This method must run again to pick up a
                  // new skin.
                  c.Properties.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
              });

              // CheckEdit derives from BaseEdit, so check boxes already got the skin in the pass
              // above. This pass adds the fore colour.
              x.GetControls<CheckEdit>().ToList().ForEach(c =>
              {
                  c.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
                  c.Properties.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
                  c.Properties.Appearance.ForeColor = fore;
              });

              x.GetControls<LabelControl>().ToList().ForEach(c =>
              {
                  c.LookAndFeel.UseDefaultLookAndFeel = false;
                  c.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
                  c.Appearance.ForeColor = fore;
              });

              x.GetControls<SimpleButton>().ToList().ForEach(c =>
              {
                  c.LookAndFeel.UseDefaultLookAndFeel = false;
                  c.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
                  c.Appearance.ForeColor = fore;
              });
          });

        }

        #endregion

        #region Controls Events

        private void UseProxy_CheckedChanged(object sender, System.EventArgs e)
        {
            // The proxy handlers skip changes made while loading, so the values read from the file
            // are not written back. Unlike the ePUAP handlers, they change the config in memory
            // without calling Save.
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.UseProxy = UseProxy.Checked;
        }

        private void CustomProxy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            // Index 1 means custom settings. Any other index, including -1 when nothing is
            // selected, is stored as false.
            ConfigFileController.ConfigFile.Proxy.CustomProxy = CustomProxy.SelectedIndex == 1;
        }

        private void Address_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.Address = Address.Text;
        }

        private void Port_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.Port = Port.Value.ToInt();
        }

        private void Local_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.Local = Local.Checked;
        }

        private void CredentialsType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            // Example: selecting the third item gives index 2, which is cast to the
            // ProxyCredentialsType value 2.
            ConfigFileController.ConfigFile.Proxy.CredentialsType = (ProxyCredentialsType)CredentialsType.SelectedIndex;
        }

        private void UserName_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.UserName = UserName.Text;
        }

        private void Password_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.Password = Password.Text;
        }

        private void Domain_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!IsShown) return;
            ConfigFileController.ConfigFile.Proxy.Domain = Domain.Text;
        }

        private void GetUserDataFromAD_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsShown) return;
            // When the value is unchanged, nothing is written and the other options panel is not
            // touched.
            if (ConfigFileController.ConfigFile.EditorSettings.GetUserDataFromAD == GetUserDataFromAD.Checked) return;

            ConfigFileController.ConfigFile.EditorSettings.GetUserDataFromAD = GetUserDataFromAD.Checked;
            // The common options panel lives elsewhere in the backstage view, so it is found
            // through the main form to refresh its user-data controls. If any step returns null,
            // the method stops quietly after the config value has already been set.
            var mainForm = this.MainForm<RibbonForm>();

            if (!mainForm.IsNotNull()) return;

            var backstageView = mainForm.GetControl<BackstageViewControl>();

            if (!backstageView.IsNotNull()) return;

            var commonOptions = backstageView.GetControls<CommonOptionsContainerControl>().FirstOrDefault();

            if (!commonOptions.IsNotNull()) return;

            commonOptions.SetUserDataControlsEnabled();
        }

        #endregion


        private void NetworkOptionsContainerControl_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #region Component Designer generated code

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from a finalizer. The
        /// base then releases the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the designer-built layout. It creates the proxy and ePUAP editors, attaches the
        /// proxy handlers, and fills the radio groups whose item order the load and change handlers
        /// rely on. The ePUAP handlers are attached later, in InitEpuapControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl69 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl68 = new DevExpress.XtraEditors.LabelControl();
            this.UseProxy = new DevExpress.XtraEditors.CheckEdit();
            this.CustomProxy = new DevExpress.XtraEditors.RadioGroup();
            this.Port = new DevExpress.XtraEditors.SpinEdit();
            this.Local = new DevExpress.XtraEditors.CheckEdit();
            this.Address = new DevExpress.XtraEditors.TextEdit();
            this.grProxyCredentials = new DevExpress.XtraEditors.GroupControl();
            this.UserName = new DevExpress.XtraEditors.TextEdit();
            this.Domain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl93 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl92 = new DevExpress.XtraEditors.LabelControl();
            this.Password = new DevExpress.XtraEditors.TextEdit();
            this.labelControl91 = new DevExpress.XtraEditors.LabelControl();
            this.CredentialsType = new DevExpress.XtraEditors.RadioGroup();
            this.GetUserDataFromAD = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LueEpuapCerts = new DevExpress.XtraEditors.LookUpEdit();
            this.LblEpuapEntity = new DevExpress.XtraEditors.LabelControl();
            this.TxtEpuapEntity = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.TxtEpuapDNS = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.TxtEpuapProxy = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.ChkUseEpuapProxy = new DevExpress.XtraEditors.CheckEdit();
            this.ChkUseEpuapLocal = new DevExpress.XtraEditors.CheckEdit();
            this.BtnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.UseProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Local.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Address.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProxyCredentials)).BeginInit();
            this.grProxyCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Domain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CredentialsType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GetUserDataFromAD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LueEpuapCerts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEpuapEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEpuapDNS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEpuapProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkUseEpuapProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkUseEpuapLocal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(23, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(140, 19);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "Ustawienia sieciowe";
            // 
            // labelControl69
            // 
            this.labelControl69.Location = new System.Drawing.Point(332, 133);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(24, 13);
            this.labelControl69.TabIndex = 38;
            this.labelControl69.Text = "Port:";
            // 
            // labelControl68
            // 
            this.labelControl68.Location = new System.Drawing.Point(73, 133);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(32, 13);
            this.labelControl68.TabIndex = 37;
            this.labelControl68.Text = "Adres:";
            // 
            // UseProxy
            // 
            this.UseProxy.Location = new System.Drawing.Point(36, 54);
            this.UseProxy.Name = "UseProxy";
            this.UseProxy.Properties.Caption = "Używaj serwera Proxy";
            this.UseProxy.Size = new System.Drawing.Size(216, 19);
            this.UseProxy.TabIndex = 35;
            this.UseProxy.CheckedChanged += new System.EventHandler(this.UseProxy_CheckedChanged);
            // 
            // CustomProxy
            // 
            this.CustomProxy.Location = new System.Drawing.Point(49, 79);
            this.CustomProxy.Name = "CustomProxy";
            this.CustomProxy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CustomProxy.Properties.Appearance.Options.UseBackColor = true;
            this.CustomProxy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CustomProxy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Domyślne ustawienia Windows Internet Explorer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ustawienia niestandardowe")});
            this.CustomProxy.Size = new System.Drawing.Size(379, 48);
            this.CustomProxy.TabIndex = 36;
            this.CustomProxy.SelectedIndexChanged += new System.EventHandler(this.CustomProxy_SelectedIndexChanged);
            // 
            // Port
            // 
            this.Port.EditValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.Port.Location = new System.Drawing.Point(376, 130);
            this.Port.Name = "Port";
            this.Port.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.Port.Properties.IsFloatValue = false;
            this.Port.Properties.Mask.EditMask = "N00";
            this.Port.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.Port.Size = new System.Drawing.Size(67, 20);
            this.Port.TabIndex = 33;
            this.Port.EditValueChanged += new System.EventHandler(this.Port_EditValueChanged);
            // 
            // Local
            // 
            this.Local.Location = new System.Drawing.Point(111, 156);
            this.Local.Name = "Local";
            this.Local.Properties.Caption = "Nie używaj serwera proxy dla adresów lokalnych";
            this.Local.Size = new System.Drawing.Size(332, 19);
            this.Local.TabIndex = 34;
            this.Local.CheckedChanged += new System.EventHandler(this.Local_CheckedChanged);
            // 
            // Address
            // 
            this.Address.Location = new System.Drawing.Point(111, 130);
            this.Address.Name = "Address";
            this.Address.Size = new System.Drawing.Size(203, 20);
            this.Address.TabIndex = 32;
            this.Address.EditValueChanged += new System.EventHandler(this.Address_EditValueChanged);
            // 
            // grProxyCredentials
            // 
            this.grProxyCredentials.Controls.Add(this.UserName);
            this.grProxyCredentials.Controls.Add(this.Domain);
            this.grProxyCredentials.Controls.Add(this.labelControl93);
            this.grProxyCredentials.Controls.Add(this.labelControl92);
            this.grProxyCredentials.Controls.Add(this.Password);
            this.grProxyCredentials.Controls.Add(this.labelControl91);
            this.grProxyCredentials.Controls.Add(this.CredentialsType);
            this.grProxyCredentials.Location = new System.Drawing.Point(36, 201);
            this.grProxyCredentials.Name = "grProxyCredentials";
            this.grProxyCredentials.Size = new System.Drawing.Size(407, 214);
            this.grProxyCredentials.TabIndex = 31;
            this.grProxyCredentials.Text = "Autentykacja dla serwera PROXY";
            // 
            // UserName
            // 
            this.UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserName.Location = new System.Drawing.Point(132, 127);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(250, 20);
            this.UserName.TabIndex = 2;
            this.UserName.EditValueChanged += new System.EventHandler(this.UserName_EditValueChanged);
            // 
            // Domain
            // 
            this.Domain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Domain.Location = new System.Drawing.Point(132, 179);
            this.Domain.Name = "Domain";
            this.Domain.Size = new System.Drawing.Size(250, 20);
            this.Domain.TabIndex = 6;
            this.Domain.EditValueChanged += new System.EventHandler(this.Domain_EditValueChanged);
            // 
            // labelControl93
            // 
            this.labelControl93.Location = new System.Drawing.Point(87, 182);
            this.labelControl93.Name = "labelControl93";
            this.labelControl93.Size = new System.Drawing.Size(39, 13);
            this.labelControl93.TabIndex = 5;
            this.labelControl93.Text = "Domena";
            // 
            // labelControl92
            // 
            this.labelControl92.Location = new System.Drawing.Point(99, 156);
            this.labelControl92.Name = "labelControl92";
            this.labelControl92.Size = new System.Drawing.Size(27, 13);
            this.labelControl92.TabIndex = 4;
            this.labelControl92.Text = "Hasło";
            // 
            // Password
            // 
            this.Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Password.Location = new System.Drawing.Point(132, 153);
            this.Password.Name = "Password";
            this.Password.Properties.UseSystemPasswordChar = true;
            this.Password.Size = new System.Drawing.Size(250, 20);
            this.Password.TabIndex = 3;
            this.Password.EditValueChanged += new System.EventHandler(this.Password_EditValueChanged);
            // 
            // labelControl91
            // 
            this.labelControl91.Location = new System.Drawing.Point(32, 130);
            this.labelControl91.Name = "labelControl91";
            this.labelControl91.Size = new System.Drawing.Size(94, 13);
            this.labelControl91.TabIndex = 1;
            this.labelControl91.Text = "Nazwa użytkownika";
            // 
            // CredentialsType
            // 
            this.CredentialsType.Location = new System.Drawing.Point(8, 38);
            this.CredentialsType.Name = "CredentialsType";
            this.CredentialsType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CredentialsType.Properties.Appearance.Options.UseBackColor = true;
            this.CredentialsType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CredentialsType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Bez logowania (Domyślne)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Logowanie z domyślnymi ustawieniami"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Logowanie jako")});
            this.CredentialsType.Size = new System.Drawing.Size(374, 96);
            this.CredentialsType.TabIndex = 0;
            this.CredentialsType.SelectedIndexChanged += new System.EventHandler(this.CredentialsType_SelectedIndexChanged);
            // 
            // GetUserDataFromAD
            // 
            this.GetUserDataFromAD.Location = new System.Drawing.Point(36, 434);
            this.GetUserDataFromAD.Name = "GetUserDataFromAD";
            this.GetUserDataFromAD.Properties.Caption = "Pobieraj dane personalizacyjne z Active Directory";
            this.GetUserDataFromAD.Size = new System.Drawing.Size(407, 19);
            this.GetUserDataFromAD.TabIndex = 39;
            this.GetUserDataFromAD.CheckedChanged += new System.EventHandler(this.GetUserDataFromAD_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(23, 483);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(231, 19);
            this.labelControl1.TabIndex = 40;
            this.labelControl1.Text = "Komunikacja z systemem ePUAP";
            // 
            // LueEpuapCerts
            // 
            this.LueEpuapCerts.Location = new System.Drawing.Point(110, 594);
            this.LueEpuapCerts.Name = "LueEpuapCerts";
            this.LueEpuapCerts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LueEpuapCerts.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Subject", "Certyfikat")});
            this.LueEpuapCerts.Size = new System.Drawing.Size(321, 20);
            this.LueEpuapCerts.TabIndex = 42;
            // 
            // LblEpuapEntity
            // 
            this.LblEpuapEntity.Location = new System.Drawing.Point(54, 544);
            this.LblEpuapEntity.Name = "LblEpuapEntity";
            this.LblEpuapEntity.Size = new System.Drawing.Size(50, 13);
            this.LblEpuapEntity.TabIndex = 43;
            this.LblEpuapEntity.Text = "Epuap Id: ";
            // 
            // TxtEpuapEntity
            // 
            this.TxtEpuapEntity.Location = new System.Drawing.Point(110, 542);
            this.TxtEpuapEntity.Name = "TxtEpuapEntity";
            this.TxtEpuapEntity.Size = new System.Drawing.Size(321, 20);
            this.TxtEpuapEntity.TabIndex = 44;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(54, 571);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 13);
            this.labelControl3.TabIndex = 45;
            this.labelControl3.Text = "DNS: ";
            // 
            // TxtEpuapDNS
            // 
            this.TxtEpuapDNS.Location = new System.Drawing.Point(110, 568);
            this.TxtEpuapDNS.Name = "TxtEpuapDNS";
            this.TxtEpuapDNS.Size = new System.Drawing.Size(321, 20);
            this.TxtEpuapDNS.TabIndex = 46;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(53, 597);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(55, 13);
            this.labelControl4.TabIndex = 47;
            this.labelControl4.Text = "Certyfikat: ";
            // 
            // TxtEpuapProxy
            // 
            this.TxtEpuapProxy.Location = new System.Drawing.Point(110, 660);
            this.TxtEpuapProxy.Name = "TxtEpuapProxy";
            this.TxtEpuapProxy.Size = new System.Drawing.Size(320, 20);
            this.TxtEpuapProxy.TabIndex = 48;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(53, 663);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(47, 13);
            this.labelControl5.TabIndex = 49;
            this.labelControl5.Text = "Proxy url:";
            // 
            // ChkUseEpuapProxy
            // 
            this.ChkUseEpuapProxy.Location = new System.Drawing.Point(36, 635);
            this.ChkUseEpuapProxy.Name = "ChkUseEpuapProxy";
            this.ChkUseEpuapProxy.Properties.Caption = "Komunikacja proxy";
            this.ChkUseEpuapProxy.Size = new System.Drawing.Size(216, 19);
            this.ChkUseEpuapProxy.TabIndex = 50;
            // 
            // ChkUseEpuapLocal
            // 
            this.ChkUseEpuapLocal.Location = new System.Drawing.Point(36, 517);
            this.ChkUseEpuapLocal.Name = "ChkUseEpuapLocal";
            this.ChkUseEpuapLocal.Properties.Caption = "Komunikacja lokalna";
            this.ChkUseEpuapLocal.Size = new System.Drawing.Size(216, 19);
            this.ChkUseEpuapLocal.TabIndex = 51;
            // 
            // BtnTestConnection
            // 
            this.BtnTestConnection.Location = new System.Drawing.Point(332, 686);
            this.BtnTestConnection.Name = "BtnTestConnection";
            this.BtnTestConnection.Size = new System.Drawing.Size(99, 23);
            this.BtnTestConnection.TabIndex = 52;
            this.BtnTestConnection.Text = "Test połączenia";
            // 
            // NetworkOptionsContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnTestConnection);
            this.Controls.Add(this.ChkUseEpuapLocal);
            this.Controls.Add(this.ChkUseEpuapProxy);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.TxtEpuapProxy);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.TxtEpuapDNS);
            this.Controls.Add(this.LueEpuapCerts);
            this.Controls.Add(this.LblEpuapEntity);
            this.Controls.Add(this.TxtEpuapEntity);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.GetUserDataFromAD);
            this.Controls.Add(this.labelControl69);
            this.Controls.Add(this.labelControl68);
            this.Controls.Add(this.UseProxy);
            this.Controls.Add(this.CustomProxy);
            this.Controls.Add(this.Port);
            this.Controls.Add(this.Local);
            this.Controls.Add(this.Address);
            this.Controls.Add(this.grProxyCredentials);
            this.Controls.Add(this.labelControl2);
            this.Name = "NetworkOptionsContainerControl";
            this.Size = new System.Drawing.Size(1213, 787);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NetworkOptionsContainerControl_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.UseProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Local.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Address.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProxyCredentials)).EndInit();
            this.grProxyCredentials.ResumeLayout(false);
            this.grProxyCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Domain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CredentialsType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GetUserDataFromAD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LueEpuapCerts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEpuapEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEpuapDNS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEpuapProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkUseEpuapProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkUseEpuapLocal.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container for designer components, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl69;
        private DevExpress.XtraEditors.LabelControl labelControl68;
        private DevExpress.XtraEditors.CheckEdit UseProxy;
        private DevExpress.XtraEditors.RadioGroup CustomProxy;
        private DevExpress.XtraEditors.SpinEdit Port;
        private DevExpress.XtraEditors.CheckEdit Local;
        private DevExpress.XtraEditors.TextEdit Address;
        private DevExpress.XtraEditors.GroupControl grProxyCredentials;
        private DevExpress.XtraEditors.TextEdit Domain;
        private DevExpress.XtraEditors.LabelControl labelControl93;
        private DevExpress.XtraEditors.LabelControl labelControl92;
        private DevExpress.XtraEditors.TextEdit Password;
        private DevExpress.XtraEditors.TextEdit UserName;
        private DevExpress.XtraEditors.LabelControl labelControl91;
        private DevExpress.XtraEditors.RadioGroup CredentialsType;
        private DevExpress.XtraEditors.CheckEdit GetUserDataFromAD;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Its data source is the list returned by GetCerts, and its edit value is a thumbprint
        /// string.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit LueEpuapCerts;
        private DevExpress.XtraEditors.LabelControl LblEpuapEntity;
        private DevExpress.XtraEditors.TextEdit TxtEpuapEntity;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit TxtEpuapDNS;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit TxtEpuapProxy;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit ChkUseEpuapProxy;
        private DevExpress.XtraEditors.CheckEdit ChkUseEpuapLocal;
        private DevExpress.XtraEditors.SimpleButton BtnTestConnection;

        #endregion
    }
}
