/*
 * A signing-settings page that copies values from a shared configuration object into DevExpress
 * editors and writes each user change straight back to that object. At runtime, showing the
 * control calls LoadData, which fills every editor from the Administrative and SimpleSigning
 * sections. LoadData then calls showSimpleSigning, which enables or disables the
 * simplified-signing editors to match the radio choice. After that, each change handler updates
 * exactly one configuration field, and only while IsShown is true. Toolbar buttons install root
 * certificates into the current user's store, open a certificate list page, or download a national
 * trusted list and install its certificates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Common;
using Solmeren.Tsl.Client.Controllers;
using Solmeren.Tsl.Client.Services;
using CommonShared;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Legislator.BackstageViewControls.Properties;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// Implements ISignOptionsContainerControl. Changes are made directly on the ConfigFile
    /// instance held by ConfigFileController, not on a copy.
    /// </summary>
    public class SignOptionsContainerControl : ContainersControlsBase, ISignOptionsContainerControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraBars.BarButtonItem btnInstallCACertificates;
        /// <summary>
        /// Starts disabled in InitializeComponent. Only SignInSeparatedProcess_CheckedChanged
        /// changes its Enabled state, which ties it to the separate-process option.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit SignInSeparatedProcessx86;
        private DevExpress.XtraEditors.CheckEdit SignInSeparatedProcess;
        private DevExpress.XtraEditors.CheckEdit AppendPadesToPDF;
        private DevExpress.XtraEditors.CheckEdit UseDocumentDateAsSigningDate;
        private DevExpress.XtraEditors.CheckEdit UseUnqualifiedCertificates;
        private DevExpress.XtraBars.BarButtonItem btnNccert;
        private DevExpress.XtraEditors.LabelControl lblSimpleSign;
        private DevExpress.XtraEditors.GroupControl grAutomat;
        /// <summary>
        /// Clicking this button opens the legal act types dialog. LoadData also puts the current
        /// list into its Tag, but the click handler reads the list from the configuration instead.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton SimpleSigningTypesThatNotRequiredNumber;
        private DevExpress.XtraEditors.CheckEdit SimpleSigningUseCurrentDate;
        private DevExpress.XtraEditors.SimpleButton btnRemoveCertInfo;
        private DevExpress.XtraEditors.CheckEdit SimpleSigningSignNextDocument;
        private DevExpress.XtraEditors.SimpleButton btnDefaultCertyficate;
        private DevExpress.XtraEditors.CheckEdit SimpleSigningCloseAfterSign;
        private DevExpress.XtraEditors.CheckEdit SimpleSigningAutoStatus;
        private DevExpress.XtraEditors.CheckEdit SimpleSigningPreviewWindow;
        private DevExpress.XtraEditors.LabelControl SimpleSigningCertificate;
        private DevExpress.XtraEditors.GroupControl grOptions;
        private DevExpress.XtraEditors.CheckEdit SimpleSigningAttachments;
        /// <summary>
        /// This combo and the hash, commitment and XAdES combos store their SelectedIndex as a
        /// plain int. The order of Items in InitializeComponent therefore defines what each stored
        /// number means, and reordering the items would change the meaning of saved values.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit SimpleSigningTransformType;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.ComboBoxEdit SimpleSigningHashType;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit SimpleSigningCommitmentType;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit SimpleSigningXadesType;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Index 0 is standard signing and index 1 is simplified signing, following the item order
        /// in InitializeComponent. The configuration stores this choice as the UseSimpleSigning
        /// boolean.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup SimpleSigning;
        /// <summary>
        /// Shown by LoadData in place of the simplified-signing controls when the premium key is
        /// not valid.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblSmartSignDisabled;
        private DevExpress.XtraEditors.CheckEdit DoNotShowPadesInPdf;
        private DevExpress.XtraBars.BarButtonItem btnInstallFromTSL;

        /// <summary>
        /// These properties are set once, in the public constructor, and are null on an instance
        /// built only by the parameterless constructor.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        public ILegalActTypesDialogFormControllerSingleton LegalActTypesDialogFormController { get; private set; }
        /// <summary>
        /// The parameterless constructor is private. The public constructor chains to it, so the
        /// editors exist before any dependency is assigned.
        /// </summary>
        private SignOptionsContainerControl()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            BackColor = Color.Transparent;
            // Must run after InitializeComponent, because it restyles the group controls that
            // InitializeComponent creates.
            OnStyleChanged();
        }

        public SignOptionsContainerControl(IMessageBoxControllerSingleton controller, ILegalActTypesDialogFormControllerSingleton legalActTypesDialogFormController)
            : this()
        {
            this.MessageBoxController = controller;
            // The config controller is reached through the message box controller, so that
            // controller must expose a LogFileController carrying it; otherwise this line throws.
            this.ConfigFileController = controller.LogFileController.ConfigFileController;
            this.LegalActTypesDialogFormController = legalActTypesDialogFormController;
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // At design time LoadData is skipped, so the designer never touches the configuration
            // controllers, which are null there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                LoadData();
            }
        }

        /// <summary>
        /// LoadData repeats the runtime check because it is a public override and can be called
        /// directly, not only from OnShown.
        /// </summary>
        public override void LoadData()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Reentrancy guard: a second call made while loading is in progress returns
                // immediately instead of loading again.
                if (DataLoading) return;
                try
                {
                    // Layout is suspended for the whole batch of property changes and resumed in
                    // finally, so it resumes even if reading the configuration throws.
                    this.SuspendLayout();
                    DataLoading = true;
                    var cf = ConfigFileController.ConfigFile;

                    // This branch only ever sets Visible to true. The hidden defaults come from
                    // InitializeComponent, so a key that is invalid leaves the premium panels
                    // hidden and shows only the notice.
                    if (cf.PremiumKey.Valid())
                    {
                        lblSimpleSign.Visible = true;
                        grAutomat.Visible = true;
                        grOptions.Visible = true;
                        SimpleSigning.Visible = true;
                    }
                    else
                    {
                        lblSmartSignDisabled.Visible = true;
                    }

                    var administrative = cf.Administrative;
                    UseUnqualifiedCertificates.Checked = administrative.UseUnqualifiedCertificates;
                    UseDocumentDateAsSigningDate.Checked = administrative.SimpleSigning.UseDocumentDateAsSigningDate;
                    // Converts the boolean to the radio group's index. For example,
                    // UseSimpleSigning true gives index 1 (simplified) and false gives index 0
                    // (standard).
                    SimpleSigning.SelectedIndex = administrative.SimpleSigning.UseSimpleSigning ? 1 : 0;
                    SimpleSigningAttachments.Checked = administrative.SimpleSigning.SimpleSigningAttachments;
                    SimpleSigningAutoStatus.Checked = administrative.SimpleSigning.SimpleSigningAutoStatus;
                    SimpleSigningCertificate.Text = administrative.SimpleSigning.SimpleSigningCertificate;
                    SignInSeparatedProcess.Checked = administrative.SignInSeparatedProcess;
                    SignInSeparatedProcessx86.Checked = administrative.SignInSeparatedProcessx86;
                    // The remove button starts hidden and is shown only when a certificate serial
                    // is stored. btnDefaultCertyficate_Click and btnRemoveCertInfo_Click keep this
                    // rule in step afterwards.
                    if (administrative.SimpleSigning.SimpleSigningCertificate.IsNotNullOrEmpty())
                        btnRemoveCertInfo.Visible = true;
                    // Stored integers are used directly as combo indices, so each one has to match
                    // a position in that combo's Items list.
                    SimpleSigningCommitmentType.SelectedIndex = administrative.SimpleSigning.SimpleSigningCommitmentType;
                    SimpleSigningHashType.SelectedIndex = administrative.SimpleSigning.SimpleSigningHashType;
                    SimpleSigningPreviewWindow.Checked = administrative.SimpleSigning.SimpleSigningPreviewWindow;
                    SimpleSigningTransformType.SelectedIndex = administrative.SimpleSigning.SimpleSigningTransformType;
                    SimpleSigningXadesType.SelectedIndex = administrative.SimpleSigning.SimpleSigningXadesType;
                    SimpleSigningCloseAfterSign.Checked = administrative.SimpleSigning.SimpleSigningCloseAfterSign;
                    SimpleSigningSignNextDocument.Checked = administrative.SimpleSigning.SimpleSigningSignNextDocument;
                    AppendPadesToPDF.Checked = administrative.SimpleSigning.AppendPadesToPDF;
                    DoNotShowPadesInPdf.Checked = administrative.SimpleSigning.DoNotShowPadesInPdf;
                    SimpleSigningUseCurrentDate.Checked = administrative.SimpleSigning.SimpleSigningUseCurrentDate;
                    SimpleSigningTypesThatNotRequiredNumber.Tag = administrative.SimpleSigning.SimpleSigningTypesThatNotRequiredNumber;
                    // Runs after all values are set, so the enabled state of the editors reflects
                    // the loaded radio choice.
                    showSimpleSigning();
                    base.LoadData();
                }
                finally
                {
                    // The flag is cleared in finally, so the guard cannot stay stuck on true after
                    // an exception.
                    DataLoading = false;
                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Restyles every GroupControl found on the page with the Office2003 look, using the page's
        /// background and foreground colours. Editors, checkboxes, labels and buttons inside each
        /// group are switched to the current default skin name. Controls placed directly on the
        /// page rather than in a group are not touched here.
        /// </summary>
        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

            var backColor = GetBackgroundColor();
            var foreColor = GetForeColor();

            this.GetControls<GroupControl>()
                .ToList().ForEach(x =>
                {
                    x.LookAndFeel.UseDefaultLookAndFeel = false;
                    x.LookAndFeel.Style = LookAndFeelStyle.Office2003;
                    // Caption and border use a darker shade of the background so the group frame
                    // stands out against its body.
                    x.AppearanceCaption.BackColor = backColor.Dark1();
                    x.AppearanceCaption.ForeColor = foreColor;
                    x.Appearance.BackColor = backColor;
                    x.Appearance.ForeColor = foreColor;
                    x.Appearance.BorderColor = backColor.Dark1();
                    // Turning off UseDefaultLookAndFeel first is what makes the explicit skin name
                    // take effect on each child.
                    x.GetControls<BaseEdit>().ToList().ForEach(c =>
                    {
                        c.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
                        c.Properties.LookAndFeel.SkinName = UserLookAndFeel.Default.SkinName;
                    });
                    x.GetControls<CheckEdit>().ToList().ForEach(c =>
                    {
                        c.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
                        c.Properties.LookAndFeel.SkinName = UserLookAndFeel.Default.SkinName;
                        c.Properties.Appearance.ForeColor = foreColor;
                    });
                    x.GetControls<LabelControl>().ToList().ForEach(c =>
                    {
                        c.LookAndFeel.UseDefaultLookAndFeel = false;
                        c.LookAndFeel.SkinName = UserLookAndFeel.Default.SkinName;
                        c.Appearance.ForeColor = foreColor;
                    });
                    x.GetControls<SimpleButton>().ToList().ForEach(c =>
                    {
                        c.LookAndFeel.UseDefaultLookAndFeel = false;
                        c.LookAndFeel.SkinName = UserLookAndFeel.Default.SkinName;
                        c.Appearance.ForeColor = foreColor;
                    });
                });
        }

        /// <summary>
        /// Toolbar buttons are disabled for the duration of the install and re-enabled in finally,
        /// even if it throws. The success message appears only when no exception occurred; any
        /// exception still propagates.
        /// </summary>
        private void btnInstallCACertificates_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DisableButtons();
                // Uses the proxy from the configuration and installs into the CurrentUser store,
                // not the machine store.
                CertificateHelper.InstallRootCertificates(ConfigFileController.ConfigFile.Proxy.GetProxy(), StoreLocation.CurrentUser);
                MessageBoxController.ShowInformation("Certyfikaty głównych urzędów certyfikacji zostały pomyślnie zainstalowane.");
            }
            finally
            {
                EnabledButtons();
            }
        }

        private void btnNccert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the page with the system's default handler for the URL.
            Process.Start("http://www.nccert.pl/zaswiadczenia.htm");
        }

        /// <summary>
        /// Enables all simplified-signing editors when the radio index is 1 and disables them
        /// otherwise. It changes only Enabled state, never Visible state, so the premium visibility
        /// set by LoadData is preserved.
        /// </summary>
        private void showSimpleSigning()
        {
            var simpleSigning = SimpleSigning.SelectedIndex == 1;
            SimpleSigningAutoStatus.Enabled = simpleSigning;
            SimpleSigningPreviewWindow.Enabled = simpleSigning;
            btnDefaultCertyficate.Enabled = simpleSigning;
            SimpleSigningXadesType.Enabled = simpleSigning;
            SimpleSigningCommitmentType.Enabled = simpleSigning;
            SimpleSigningHashType.Enabled = simpleSigning;
            SimpleSigningTransformType.Enabled = simpleSigning;
            SimpleSigningAttachments.Enabled = simpleSigning;
            SimpleSigningCloseAfterSign.Enabled = simpleSigning;
            SimpleSigningSignNextDocument.Enabled = simpleSigning;
            SimpleSigningTypesThatNotRequiredNumber.Enabled = simpleSigning;
            SimpleSigningUseCurrentDate.Enabled = simpleSigning;
            btnRemoveCertInfo.Enabled = simpleSigning;
        }

        private void SimpleSigning_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes back the choice as the boolean index == 1 and then re-syncs the enabled state
            // of the dependent editors.
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.UseSimpleSigning = SimpleSigning.SelectedIndex == 1;
                showSimpleSigning();
            }
        }

        private void btnDefaultCertyficate_Click(object sender, EventArgs e)
        {
            // When the chooser returns null, the stored certificate, the label and the remove
            // button all stay unchanged.
            var cert = SecurityFormController.ChooseCertificate();
            if (cert.IsNotNull())
            {
                // Only the certificate's serial number is stored, and the label shows the same
                // string.
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningCertificate = cert.SerialNumber;
                SimpleSigningCertificate.Text = cert.SerialNumber;
                btnRemoveCertInfo.Visible = true;
            }
        }

        private void SimpleSigningTypesThatNotRequiredNumber_Click(object sender, EventArgs e)
        {
            // The dialog receives the current list. A null result leaves that list untouched.
            var result = LegalActTypesDialogFormController.ShowLegalActTypesThatNotRequiredNumber(ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningTypesThatNotRequiredNumber);
            if (result.IsNotNull())
            {
                // A fresh instance replaces the old one before AddRange, so the dialog result
                // fully replaces the previous selection instead of being merged into it.
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningTypesThatNotRequiredNumber = new SimpleSigningTypesThatNotRequiredNumberData();
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningTypesThatNotRequiredNumber.AddRange(result);
            }
        }

        private void btnRemoveCertInfo_Click(object sender, EventArgs e)
        {
            // Clears both the label and the stored serial to an empty string, then hides the
            // button. This matches the check LoadData uses to decide whether the button is
            // visible.
            SimpleSigningCertificate.Text = string.Empty;
            ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningCertificate = string.Empty;
            btnRemoveCertInfo.Visible = false;
        }

        private void SignInSeparatedProcess_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                // Enabling the 32-bit option follows the separate-process checkbox. Unchecking the
                // parent disables the child but leaves the child's stored value as it was.
                SignInSeparatedProcessx86.Enabled = SignInSeparatedProcess.Checked;
                ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcess =
                    SignInSeparatedProcess.Checked;
            }
        }

        /// <summary>
        /// Like the handlers below it, this one copies one editor value into one configuration
        /// field and does nothing while IsShown is false.
        /// </summary>
        private void UseUnqualifiedCertificates_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.UseUnqualifiedCertificates =
                    UseUnqualifiedCertificates.Checked;
            }
        }

        private void UseDocumentDateAsSigningDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.UseDocumentDateAsSigningDate =
                    UseDocumentDateAsSigningDate.Checked;
            }
        }

        private void AppendPadesToPDF_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                // The option that hides the PAdES visualisation is usable only while appending
                // PAdES is checked. Its own stored value is kept when it is disabled.
                DoNotShowPadesInPdf.Enabled = AppendPadesToPDF.Checked;
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.AppendPadesToPDF =
                    AppendPadesToPDF.Checked;
            }
        }

        private void DoNotShowPadesInPdf_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.DoNotShowPadesInPdf =
                    DoNotShowPadesInPdf.Checked;
            }
        }

        private void SignInSeparatedProcessx86_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcessx86 =
                    SignInSeparatedProcessx86.Checked;
            }
        }

        private void SimpleSigningAutoStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningAutoStatus =
                    SimpleSigningAutoStatus.Checked;
            }
        }

        private void SimpleSigningPreviewWindow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningPreviewWindow =
                    SimpleSigningPreviewWindow.Checked;
            }
        }

        private void SimpleSigningCloseAfterSign_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningCloseAfterSign =
                    SimpleSigningCloseAfterSign.Checked;
            }
        }

        private void SimpleSigningSignNextDocument_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningSignNextDocument =
                    SimpleSigningSignNextDocument.Checked;
            }
        }

        private void SimpleSigningUseCurrentDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningUseCurrentDate =
                    SimpleSigningUseCurrentDate.Checked;
            }
        }

        private void SimpleSigningXadesType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                // The stored value is the raw index. With the Items order in InitializeComponent,
                // 0 is XAdES-T and 1 is XAdES-BES.
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningXadesType =
                    SimpleSigningXadesType.SelectedIndex;
            }
        }

        private void SimpleSigningCommitmentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningCommitmentType =
                    SimpleSigningCommitmentType.SelectedIndex;
            }
        }

        private void SimpleSigningHashType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningHashType =
                    SimpleSigningHashType.SelectedIndex;
            }
        }

        private void SimpleSigningTransformType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningTransformType =
                    SimpleSigningTransformType.SelectedIndex;
            }
        }

        private void SimpleSigningAttachments_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsShown)
            {
                ConfigFileController.ConfigFile.Administrative.SimpleSigning.SimpleSigningAttachments =
                    SimpleSigningAttachments.Checked;
            }
        }

        /// <summary>
        /// A three-step download. First it fetches the list of trusted lists from a fixed URL,
        /// passing a name and that URL. Next it reads the "PL" entry's URL from that document and
        /// fetches the national list from it. Finally it extracts that list's certificates and
        /// installs them. Both the service and the installer are disposed by their using blocks. No
        /// handler here catches a failure, so exceptions propagate.
        /// </summary>
        private void btnInstallFromTSL_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var tslService = new TslService())
            {
                //Pobranie URLa dla wskazanej listy oraz użycie go w kolejnym reqeście
                XDocument tslListXmlDocument = tslService.GetTslXmlList("tls-tl-mp.xml", @"https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml");
                // The territory code "PL" is used both to choose the list's URL and to fetch the
                // list by scheme territory, so the two calls must agree on it.
                string tlUrl = tslService.GetUrlForChosenList("PL", tslListXmlDocument);

                XDocument tslXmlDocument = tslService.GetTslXmlListBySchemeTerritory("PL", tlUrl);
                var tslCertificates = tslService.GetTslCertificates(tslXmlDocument);

                using (var tslController = new InstallTslCertificatesController())
                {
                    // The completion message appears only when the installer reports true.
                    if (tslController.InstallTslCertificates(tslCertificates))
                    {
                        MessageBoxController.ShowInformation("Zakończono instalację certyfikatów TSL.");
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container, which owns the bar manager, before the base
        /// class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the editors, bar manager and tooltips and sets their initial state. The premium
        /// groups, radio group and notice label start hidden, and the 32-bit and
        /// PAdES-visualisation checkboxes start disabled. MaxItemId of 3 is one past the largest
        /// bar item Id used, which is 2. Each BeginInit is paired with an EndInit at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(SignOptionsContainerControl));
            var toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            var toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            var superToolTip1 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            var toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            var superToolTip2 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            var toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            var superToolTip3 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            var toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            var superToolTip4 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            var toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            var superToolTip5 = new DevExpress.Utils.SuperToolTip();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            btnInstallCACertificates = new DevExpress.XtraBars.BarButtonItem();
            btnNccert = new DevExpress.XtraBars.BarButtonItem();
            btnInstallFromTSL = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            SignInSeparatedProcessx86 = new DevExpress.XtraEditors.CheckEdit();
            SignInSeparatedProcess = new DevExpress.XtraEditors.CheckEdit();
            AppendPadesToPDF = new DevExpress.XtraEditors.CheckEdit();
            UseDocumentDateAsSigningDate = new DevExpress.XtraEditors.CheckEdit();
            UseUnqualifiedCertificates = new DevExpress.XtraEditors.CheckEdit();
            lblSimpleSign = new DevExpress.XtraEditors.LabelControl();
            grAutomat = new DevExpress.XtraEditors.GroupControl();
            SimpleSigningTypesThatNotRequiredNumber = new DevExpress.XtraEditors.SimpleButton();
            SimpleSigningUseCurrentDate = new DevExpress.XtraEditors.CheckEdit();
            btnRemoveCertInfo = new DevExpress.XtraEditors.SimpleButton();
            SimpleSigningSignNextDocument = new DevExpress.XtraEditors.CheckEdit();
            btnDefaultCertyficate = new DevExpress.XtraEditors.SimpleButton();
            SimpleSigningCloseAfterSign = new DevExpress.XtraEditors.CheckEdit();
            SimpleSigningAutoStatus = new DevExpress.XtraEditors.CheckEdit();
            SimpleSigningPreviewWindow = new DevExpress.XtraEditors.CheckEdit();
            SimpleSigningCertificate = new DevExpress.XtraEditors.LabelControl();
            grOptions = new DevExpress.XtraEditors.GroupControl();
            SimpleSigningAttachments = new DevExpress.XtraEditors.CheckEdit();
            SimpleSigningTransformType = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            SimpleSigningHashType = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            SimpleSigningCommitmentType = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            SimpleSigningXadesType = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            SimpleSigning = new DevExpress.XtraEditors.RadioGroup();
            lblSmartSignDisabled = new DevExpress.XtraEditors.LabelControl();
            DoNotShowPadesInPdf = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SignInSeparatedProcessx86.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SignInSeparatedProcess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AppendPadesToPDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UseDocumentDateAsSigningDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UseUnqualifiedCertificates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grAutomat)).BeginInit();
            grAutomat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningUseCurrentDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningSignNextDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningCloseAfterSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningAutoStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningPreviewWindow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grOptions)).BeginInit();
            grOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningAttachments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningTransformType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningHashType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningCommitmentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningXadesType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(DoNotShowPadesInPdf.Properties)).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnInstallCACertificates, btnNccert, btnInstallFromTSL });
            barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnInstallCACertificates, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnNccert, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnInstallFromTSL, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawBorder = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnInstallCACertificates
            // 
            btnInstallCACertificates.Caption = "Certyfikaty dostawców usług zaufania";
            btnInstallCACertificates.Glyph = (Image)resources.GetObject("btnInstallCACertificates.Glyph");
            btnInstallCACertificates.Id = 0;
            btnInstallCACertificates.Name = "btnInstallCACertificates";
            toolTipTitleItem1.Text = "Certyfikaty dostawców usług zaufania";
            toolTipItem1.Appearance.Image = (Image)resources.GetObject("resource.Image");
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = (Image)resources.GetObject("toolTipItem6.Image");
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Instaluje w systemie Windows certyfikaty głównych urzędów certyfikacji ze strony" +
    " www.nccert.pl";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            btnInstallCACertificates.SuperTip = superToolTip1;
            btnInstallCACertificates.ItemClick += btnInstallCACertificates_ItemClick;
            // 
            // btnNccert
            // 
            btnNccert.Caption = "Pokaż listę zaświadczeń";
            btnNccert.Glyph = (Image)resources.GetObject("btnNccert.Glyph");
            btnNccert.Id = 1;
            btnNccert.LargeGlyph = (Image)resources.GetObject("btnNccert.LargeGlyph");
            btnNccert.Name = "btnNccert";
            btnNccert.ItemClick += btnNccert_ItemClick;
            // 
            // btnInstallFromTSL
            // 
            btnInstallFromTSL.Caption = "Certyfikaty z polskiej zaufanej listy (TSL)";
            btnInstallFromTSL.Glyph = Resources.TSL;
            btnInstallFromTSL.Id = 2;
            btnInstallFromTSL.Name = "btnInstallFromTSL";
            btnInstallFromTSL.ItemClick += btnInstallFromTSL_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(672, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 567);
            barDockControlBottom.Size = new Size(672, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 536);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(672, 31);
            barDockControlRight.Size = new Size(0, 536);
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Location = new Point(20, 44);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(102, 19);
            labelControl2.TabIndex = 10;
            labelControl2.Text = "Opcje podpisu";
            // 
            // SignInSeparatedProcessx86
            // 
            SignInSeparatedProcessx86.Enabled = false;
            SignInSeparatedProcessx86.Location = new Point(42, 197);
            SignInSeparatedProcessx86.Name = "SignInSeparatedProcessx86";
            SignInSeparatedProcessx86.Properties.Caption = "Uruchamiaj w trybie 32 bitowym";
            SignInSeparatedProcessx86.Size = new Size(302, 19);
            SignInSeparatedProcessx86.TabIndex = 44;
            SignInSeparatedProcessx86.ToolTip = "W przypadku problemów z oprogramowaniem przeznaczonym do komunikacji z kartą oraz" +
    " niektórymi sterownikami czytników kart, może pomóc zaznaczenie tej opcji.";
            SignInSeparatedProcessx86.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            SignInSeparatedProcessx86.ToolTipTitle = "Uruchamiaj w trybie 32 bitowym";
            SignInSeparatedProcessx86.CheckedChanged += SignInSeparatedProcessx86_CheckedChanged;
            // 
            // SignInSeparatedProcess
            // 
            SignInSeparatedProcess.Location = new Point(24, 172);
            SignInSeparatedProcess.Name = "SignInSeparatedProcess";
            SignInSeparatedProcess.Properties.Caption = "Uruchamiaj podpisywanie w osobnym procesie";
            SignInSeparatedProcess.Size = new Size(321, 19);
            SignInSeparatedProcess.TabIndex = 43;
            SignInSeparatedProcess.CheckedChanged += SignInSeparatedProcess_CheckedChanged;
            // 
            // AppendPadesToPDF
            // 
            AppendPadesToPDF.Location = new Point(24, 123);
            AppendPadesToPDF.Name = "AppendPadesToPDF";
            AppendPadesToPDF.Properties.Caption = "Dodaj podpis PAdES do pliku PDF";
            AppendPadesToPDF.Size = new Size(321, 19);
            AppendPadesToPDF.TabIndex = 42;
            AppendPadesToPDF.CheckedChanged += AppendPadesToPDF_CheckedChanged;
            // 
            // UseDocumentDateAsSigningDate
            // 
            UseDocumentDateAsSigningDate.Location = new Point(24, 98);
            UseDocumentDateAsSigningDate.Name = "UseDocumentDateAsSigningDate";
            UseDocumentDateAsSigningDate.Properties.Caption = "Używaj daty aktu jako daty podpisu";
            UseDocumentDateAsSigningDate.Size = new Size(321, 19);
            UseDocumentDateAsSigningDate.TabIndex = 41;
            UseDocumentDateAsSigningDate.CheckedChanged += UseDocumentDateAsSigningDate_CheckedChanged;
            // 
            // UseUnqualifiedCertificates
            // 
            UseUnqualifiedCertificates.Location = new Point(24, 73);
            UseUnqualifiedCertificates.Name = "UseUnqualifiedCertificates";
            UseUnqualifiedCertificates.Properties.Caption = "Zezwalaj na używanie certyfikatów niekwalifikowanych";
            UseUnqualifiedCertificates.Size = new Size(321, 19);
            UseUnqualifiedCertificates.TabIndex = 40;
            UseUnqualifiedCertificates.CheckedChanged += UseUnqualifiedCertificates_CheckedChanged;
            // 
            // lblSimpleSign
            // 
            lblSimpleSign.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lblSimpleSign.Appearance.Options.UseFont = true;
            lblSimpleSign.Location = new Point(20, 222);
            lblSimpleSign.Name = "lblSimpleSign";
            lblSimpleSign.Size = new Size(259, 19);
            lblSimpleSign.TabIndex = 45;
            lblSimpleSign.Text = "Konfiguracja podpisu uproszczonego";
            // 
            // grAutomat
            // 
            grAutomat.Controls.Add(SimpleSigningTypesThatNotRequiredNumber);
            grAutomat.Controls.Add(SimpleSigningUseCurrentDate);
            grAutomat.Controls.Add(btnRemoveCertInfo);
            grAutomat.Controls.Add(SimpleSigningSignNextDocument);
            grAutomat.Controls.Add(btnDefaultCertyficate);
            grAutomat.Controls.Add(SimpleSigningCloseAfterSign);
            grAutomat.Controls.Add(SimpleSigningAutoStatus);
            grAutomat.Controls.Add(SimpleSigningPreviewWindow);
            grAutomat.Controls.Add(SimpleSigningCertificate);
            grAutomat.Location = new Point(37, 312);
            grAutomat.Name = "grAutomat";
            grAutomat.Size = new Size(294, 243);
            grAutomat.TabIndex = 48;
            grAutomat.Text = "Automatyzacja";
            grAutomat.Visible = false;
            // 
            // SimpleSigningTypesThatNotRequiredNumber
            // 
            SimpleSigningTypesThatNotRequiredNumber.Appearance.Options.UseTextOptions = true;
            SimpleSigningTypesThatNotRequiredNumber.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            SimpleSigningTypesThatNotRequiredNumber.Image = (Image)resources.GetObject("SimpleSigningTypesThatNotRequiredNumber.Image");
            SimpleSigningTypesThatNotRequiredNumber.Location = new Point(7, 198);
            SimpleSigningTypesThatNotRequiredNumber.Name = "SimpleSigningTypesThatNotRequiredNumber";
            SimpleSigningTypesThatNotRequiredNumber.Size = new Size(276, 23);
            SimpleSigningTypesThatNotRequiredNumber.TabIndex = 38;
            SimpleSigningTypesThatNotRequiredNumber.Text = "Typy aktów, dla których numer nie jest wymagany";
            SimpleSigningTypesThatNotRequiredNumber.Click += SimpleSigningTypesThatNotRequiredNumber_Click;
            // 
            // SimpleSigningUseCurrentDate
            // 
            SimpleSigningUseCurrentDate.Location = new Point(7, 173);
            SimpleSigningUseCurrentDate.Name = "SimpleSigningUseCurrentDate";
            SimpleSigningUseCurrentDate.Properties.Caption = "Automatycznie ustaw bieżącą datę";
            SimpleSigningUseCurrentDate.Size = new Size(241, 19);
            SimpleSigningUseCurrentDate.TabIndex = 37;
            SimpleSigningUseCurrentDate.CheckedChanged += SimpleSigningUseCurrentDate_CheckedChanged;
            // 
            // btnRemoveCertInfo
            // 
            btnRemoveCertInfo.Image = (Image)resources.GetObject("btnRemoveCertInfo.Image");
            btnRemoveCertInfo.Location = new Point(259, 81);
            btnRemoveCertInfo.Name = "btnRemoveCertInfo";
            btnRemoveCertInfo.Size = new Size(24, 23);
            btnRemoveCertInfo.TabIndex = 36;
            btnRemoveCertInfo.Visible = false;
            btnRemoveCertInfo.Click += btnRemoveCertInfo_Click;
            // 
            // SimpleSigningSignNextDocument
            // 
            SimpleSigningSignNextDocument.Location = new Point(5, 135);
            SimpleSigningSignNextDocument.Name = "SimpleSigningSignNextDocument";
            SimpleSigningSignNextDocument.Properties.Appearance.Options.UseTextOptions = true;
            SimpleSigningSignNextDocument.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            SimpleSigningSignNextDocument.Properties.AutoHeight = false;
            SimpleSigningSignNextDocument.Properties.Caption = "Po złożeniu podpisu, rozpocznij podpisywanie kolejnego dokumentu";
            SimpleSigningSignNextDocument.Size = new Size(278, 32);
            SimpleSigningSignNextDocument.TabIndex = 35;
            SimpleSigningSignNextDocument.CheckedChanged += SimpleSigningSignNextDocument_CheckedChanged;
            // 
            // btnDefaultCertyficate
            // 
            btnDefaultCertyficate.Image = (Image)resources.GetObject("btnDefaultCertyficate.Image");
            btnDefaultCertyficate.Location = new Point(7, 81);
            btnDefaultCertyficate.Name = "btnDefaultCertyficate";
            btnDefaultCertyficate.Size = new Size(168, 23);
            btnDefaultCertyficate.TabIndex = 31;
            btnDefaultCertyficate.Text = "Wybierz domyślny certyfikat";
            btnDefaultCertyficate.Click += btnDefaultCertyficate_Click;
            // 
            // SimpleSigningCloseAfterSign
            // 
            SimpleSigningCloseAfterSign.Location = new Point(5, 110);
            SimpleSigningCloseAfterSign.Name = "SimpleSigningCloseAfterSign";
            SimpleSigningCloseAfterSign.Properties.Caption = "Zamknij dokument po złożeniu podpisu";
            SimpleSigningCloseAfterSign.Size = new Size(241, 19);
            SimpleSigningCloseAfterSign.TabIndex = 34;
            SimpleSigningCloseAfterSign.CheckedChanged += SimpleSigningCloseAfterSign_CheckedChanged;
            // 
            // SimpleSigningAutoStatus
            // 
            SimpleSigningAutoStatus.EditValue = true;
            SimpleSigningAutoStatus.Location = new Point(5, 31);
            SimpleSigningAutoStatus.Name = "SimpleSigningAutoStatus";
            SimpleSigningAutoStatus.Properties.Caption = "Automatycznie zmień status na \"Uchwalony\"";
            SimpleSigningAutoStatus.Size = new Size(241, 19);
            SimpleSigningAutoStatus.TabIndex = 29;
            SimpleSigningAutoStatus.CheckedChanged += SimpleSigningAutoStatus_CheckedChanged;
            // 
            // SimpleSigningPreviewWindow
            // 
            SimpleSigningPreviewWindow.Location = new Point(5, 56);
            SimpleSigningPreviewWindow.Name = "SimpleSigningPreviewWindow";
            SimpleSigningPreviewWindow.Properties.Caption = "Wyświetlaj okno zatwierdzania podglądu";
            SimpleSigningPreviewWindow.Size = new Size(241, 19);
            SimpleSigningPreviewWindow.TabIndex = 30;
            SimpleSigningPreviewWindow.CheckedChanged += SimpleSigningPreviewWindow_CheckedChanged;
            // 
            // SimpleSigningCertificate
            // 
            SimpleSigningCertificate.Appearance.ForeColor = Color.Red;
            SimpleSigningCertificate.Appearance.Options.UseForeColor = true;
            SimpleSigningCertificate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            SimpleSigningCertificate.Location = new Point(181, 81);
            SimpleSigningCertificate.Name = "SimpleSigningCertificate";
            SimpleSigningCertificate.Size = new Size(72, 23);
            SimpleSigningCertificate.TabIndex = 32;
            // 
            // grOptions
            // 
            grOptions.Controls.Add(SimpleSigningAttachments);
            grOptions.Controls.Add(SimpleSigningTransformType);
            grOptions.Controls.Add(labelControl9);
            grOptions.Controls.Add(SimpleSigningHashType);
            grOptions.Controls.Add(labelControl3);
            grOptions.Controls.Add(SimpleSigningCommitmentType);
            grOptions.Controls.Add(labelControl4);
            grOptions.Controls.Add(SimpleSigningXadesType);
            grOptions.Controls.Add(labelControl6);
            grOptions.Location = new Point(337, 312);
            grOptions.Name = "grOptions";
            grOptions.Size = new Size(268, 243);
            grOptions.TabIndex = 47;
            grOptions.Text = "Ustawienia formatu podpisu";
            grOptions.Visible = false;
            // 
            // SimpleSigningAttachments
            // 
            SimpleSigningAttachments.EditValue = true;
            SimpleSigningAttachments.Location = new Point(13, 215);
            SimpleSigningAttachments.Name = "SimpleSigningAttachments";
            SimpleSigningAttachments.Properties.Caption = "Podpisz załączniki binarne";
            SimpleSigningAttachments.Size = new Size(250, 19);
            SimpleSigningAttachments.TabIndex = 3;
            SimpleSigningAttachments.ToolTip = "Dołącz referencje do załączników binarnych";
            SimpleSigningAttachments.CheckedChanged += SimpleSigningAttachments_CheckedChanged;
            // 
            // SimpleSigningTransformType
            // 
            SimpleSigningTransformType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SimpleSigningTransformType.EditValue = "Enveloped Signature Transform";
            SimpleSigningTransformType.Location = new Point(15, 191);
            SimpleSigningTransformType.Name = "SimpleSigningTransformType";
            SimpleSigningTransformType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SimpleSigningTransformType.Properties.Items.AddRange(new object[] { "Enveloped Signature Transform", "XPath Signature Transform" });
            SimpleSigningTransformType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            SimpleSigningTransformType.Size = new Size(248, 20);
            toolTipTitleItem2.Text = "Transformacja";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Pozwala wybrać z dostępnych opcji rodzaj transformacji pliku XML.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            SimpleSigningTransformType.SuperTip = superToolTip2;
            SimpleSigningTransformType.TabIndex = 6;
            SimpleSigningTransformType.SelectedIndexChanged += SimpleSigningTransformType_SelectedIndexChanged;
            // 
            // labelControl9
            // 
            labelControl9.Location = new Point(15, 172);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(69, 13);
            labelControl9.TabIndex = 5;
            labelControl9.Text = "Transformacja";
            // 
            // SimpleSigningHashType
            // 
            SimpleSigningHashType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SimpleSigningHashType.EditValue = "Dziedzicz z certyfikatu";
            SimpleSigningHashType.Location = new Point(15, 146);
            SimpleSigningHashType.Name = "SimpleSigningHashType";
            SimpleSigningHashType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SimpleSigningHashType.Properties.Items.AddRange(new object[] { "SHA-1 (Przestarzały)", "SHA-2 (512)", "Dziedzicz z certyfikatu" });
            SimpleSigningHashType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            SimpleSigningHashType.Size = new Size(248, 20);
            toolTipTitleItem3.Text = "Funkcja skrótu";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Pozwala wybrać z dostępnych opcji typ funkcji skrótu.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            SimpleSigningHashType.SuperTip = superToolTip3;
            SimpleSigningHashType.TabIndex = 2;
            SimpleSigningHashType.SelectedIndexChanged += SimpleSigningHashType_SelectedIndexChanged;
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(15, 127);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(70, 13);
            labelControl3.TabIndex = 4;
            labelControl3.Text = "Funkcja skrótu";
            // 
            // SimpleSigningCommitmentType
            // 
            SimpleSigningCommitmentType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SimpleSigningCommitmentType.EditValue = "Formalne zatwierdzenie (Proof of approval)";
            SimpleSigningCommitmentType.Location = new Point(15, 101);
            SimpleSigningCommitmentType.Name = "SimpleSigningCommitmentType";
            SimpleSigningCommitmentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SimpleSigningCommitmentType.Properties.Items.AddRange(new object[] { "Brak", "Dowód pochodzenia (Proof of origin)", "Potwierdzenie odbioru (Proof of receipt)", "Dowód dostawy (Proof of delivery)", "Dowód nadawcy (Proof of sender)", "Formalne zatwierdzenie (Proof of approval)", "Potwierdzenie utworzenia (Proof of creation)", "Parafka" });
            SimpleSigningCommitmentType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            SimpleSigningCommitmentType.Size = new Size(248, 20);
            toolTipTitleItem4.Text = "Typ zobowiązania";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = resources.GetString("toolTipItem3.Text");
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            SimpleSigningCommitmentType.SuperTip = superToolTip4;
            SimpleSigningCommitmentType.TabIndex = 1;
            SimpleSigningCommitmentType.SelectedIndexChanged += SimpleSigningCommitmentType_SelectedIndexChanged;
            // 
            // labelControl4
            // 
            labelControl4.Location = new Point(15, 82);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(85, 13);
            labelControl4.TabIndex = 2;
            labelControl4.Text = "Typ zobowiązania";
            // 
            // SimpleSigningXadesType
            // 
            SimpleSigningXadesType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SimpleSigningXadesType.EditValue = "XAdES-BES";
            SimpleSigningXadesType.Location = new Point(15, 56);
            SimpleSigningXadesType.Name = "SimpleSigningXadesType";
            SimpleSigningXadesType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SimpleSigningXadesType.Properties.Items.AddRange(new object[] { "XAdES-T (oznacz czasem)", "XAdES-BES" });
            SimpleSigningXadesType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            SimpleSigningXadesType.Size = new Size(248, 20);
            toolTipTitleItem5.Text = "Wariant podpisu XAdES";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Pozwala wybrać z dostępnych opcji wariant podpisu XAdES. Dla aktów prawnych domyś" +
    "lnie stosowany jest wariant XAdES-T.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            SimpleSigningXadesType.SuperTip = superToolTip5;
            SimpleSigningXadesType.TabIndex = 0;
            SimpleSigningXadesType.SelectedIndexChanged += SimpleSigningXadesType_SelectedIndexChanged;
            // 
            // labelControl6
            // 
            labelControl6.Location = new Point(15, 37);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(112, 13);
            labelControl6.TabIndex = 0;
            labelControl6.Text = "Wariant podpisu XAdES";
            // 
            // SimpleSigning
            // 
            SimpleSigning.Location = new Point(20, 258);
            SimpleSigning.Name = "SimpleSigning";
            SimpleSigning.Properties.Appearance.BackColor = Color.Transparent;
            SimpleSigning.Properties.Appearance.Options.UseBackColor = true;
            SimpleSigning.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            SimpleSigning.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Używaj podpisywania standardowego"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Uzywaj podpisywania uproszczonego") });
            SimpleSigning.Size = new Size(256, 48);
            SimpleSigning.TabIndex = 46;
            SimpleSigning.Visible = false;
            SimpleSigning.SelectedIndexChanged += SimpleSigning_SelectedIndexChanged;
            // 
            // lblSmartSignDisabled
            // 
            lblSmartSignDisabled.Enabled = false;
            lblSmartSignDisabled.Location = new Point(20, 247);
            lblSmartSignDisabled.Name = "lblSmartSignDisabled";
            lblSmartSignDisabled.Size = new Size(333, 13);
            lblSmartSignDisabled.TabIndex = 53;
            lblSmartSignDisabled.Text = "Konfiguracja podpisu uproszczonego dostępna jest od wersji Premium";
            lblSmartSignDisabled.Visible = false;
            // 
            // DoNotShowPadesInPdf
            // 
            DoNotShowPadesInPdf.Enabled = false;
            DoNotShowPadesInPdf.Location = new Point(42, 147);
            DoNotShowPadesInPdf.Name = "DoNotShowPadesInPdf";
            DoNotShowPadesInPdf.Properties.Caption = "Nie wyświetlaj wizualizacji podpisu na pliku PDF";
            DoNotShowPadesInPdf.Size = new Size(321, 19);
            DoNotShowPadesInPdf.TabIndex = 58;
            DoNotShowPadesInPdf.CheckedChanged += DoNotShowPadesInPdf_CheckedChanged;
            // 
            // SignOptionsContainerControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(DoNotShowPadesInPdf);
            Controls.Add(lblSmartSignDisabled);
            Controls.Add(grAutomat);
            Controls.Add(grOptions);
            Controls.Add(SimpleSigning);
            Controls.Add(lblSimpleSign);
            Controls.Add(SignInSeparatedProcessx86);
            Controls.Add(SignInSeparatedProcess);
            Controls.Add(AppendPadesToPDF);
            Controls.Add(UseDocumentDateAsSigningDate);
            Controls.Add(UseUnqualifiedCertificates);
            Controls.Add(labelControl2);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "SignOptionsContainerControl";
            Size = new Size(672, 567);
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SignInSeparatedProcessx86.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SignInSeparatedProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AppendPadesToPDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UseDocumentDateAsSigningDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UseUnqualifiedCertificates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grAutomat)).EndInit();
            grAutomat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningUseCurrentDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningSignNextDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningCloseAfterSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningAutoStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningPreviewWindow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grOptions)).EndInit();
            grOptions.ResumeLayout(false);
            grOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningAttachments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningTransformType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningHashType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningCommitmentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigningXadesType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SimpleSigning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(DoNotShowPadesInPdf.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
