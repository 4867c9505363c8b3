/*
 * Lets the user pick a certificate that has a private key from the current user's personal Windows
 * store, optionally together with signing settings. The private constructor fills the list from
 * GetCertificates and keeps the same certificates in a field, so a selected row index maps
 * straight back to its certificate. GetSettings seeds the setting controls, shows the dialog and
 * packs the choices into a SignSettings, while ChooseCertificate shows the list alone.
 * GetCertificateBySerialNumber reuses the same store query without any UI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Extensions;
using SBWinCertStorage;
using SBX509;
using Solmeren.Security.SBXML.Signing;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Wybór certyfikatu z osobistego magazynu systemowego (certyfikaty z kluczem prywatnym) i
    /// ustawień podpisu: forma XAdES, skrót, rodzaj zobowiązania, kontrasygnata, data dokumentu,
    /// miejsce i rola podpisującego.
    /// </summary>
    public class WinCertStorageForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// MultiSelect is off, so at most one row is selected. HideSelection is off, so the chosen
        /// row stays highlighted while focus is in the settings controls.
        /// </summary>
        private readonly ListView certificatesList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly ComboBox xadesType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly ComboBox hashType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly ComboBox commitment = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly CheckBox counterSign = new CheckBox { Text = "Kontrasygnata", AutoSize = true };
        private readonly DateTimePicker documentDate = new DateTimePicker { Width = 200 };
        private readonly TextBox city = new TextBox { Width = 200 };
        private readonly TextBox signerRole = new TextBox { Width = 200 };
        /// <summary>
        /// Filled once in the constructor and never re-sorted; row i of certificatesList shows
        /// certificates[i], which SelectedCertificate relies on.
        /// </summary>
        private readonly List<TElX509Certificate> certificates;

        private WinCertStorageForm(bool qualifiedOnly, bool withSettings)
        {
            Text = "Wybierz certyfikat";
            // The settings panel needs extra height, so the dialog is 520 pixels high with
            // settings and 360 without.
            Size = new Size(720, withSettings ? 520 : 360);
            StartPosition = FormStartPosition.CenterScreen;
            certificatesList.Columns.Add("Wystawiony dla", 220);
            certificatesList.Columns.Add("Wystawiony przez", 220);
            certificatesList.Columns.Add("Ważny do", 120);
            certificatesList.Columns.Add("Numer seryjny", 140);
            certificates = GetCertificates(qualifiedOnly);
            foreach (var certificate in certificates)
            {
                // The converted certificate supplies the expiry date and serial number text for
                // the last two columns, while the names come from the SecureBlackbox object's
                // common names.
                var system = certificate.ToX509Certificate2(false);
                certificatesList.Items.Add(new ListViewItem(new[] { certificate.SubjectName.CommonName, certificate.IssuerName.CommonName,
                    system.NotAfter.ToString("yyyy-MM-dd"), system.SerialNumber }));
            }
            // Preselecting the first row lets Enter accept at once. With an empty list nothing is
            // selected, and the OK path later returns null.
            if (certificatesList.Items.Count > 0)
            {
                certificatesList.Items[0].Selected = true;
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "Wybierz", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            // The fill list is added first and the bottom panels after it. Because docking lays
            // out the last added control first, the buttons sit at the very bottom, the settings
            // panel above them, and the list takes the rest.
            Controls.Add(certificatesList);
            if (withSettings)
            {
                var settings = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 2, AutoSize = true };
                // With two columns the table fills left to right, so each call puts the label in
                // column 0 and its control in column 1 of a new row.
                void Row(string label, Control control)
                {
                    settings.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                    settings.Controls.Add(control);
                }
                Row("Forma podpisu", xadesType);
                Row("Funkcja skrótu", hashType);
                Row("Rodzaj zobowiązania", commitment);
                Row("Data dokumentu", documentDate);
                Row("Miejscowość", city);
                Row("Rola podpisującego", signerRole);
                // The empty label keeps the check box in the control column.
                Row(string.Empty, counterSign);
                Controls.Add(settings);
            }
            Controls.Add(buttons);
        }

        /// <summary>
        /// The certificates with a private key in the current user's personal store; with
        /// qualifiedOnly only those whose key usage allows non-repudiation (qualified signatures).
        /// </summary>
        private static List<TElX509Certificate> GetCertificates(bool qualifiedOnly)
        {
            // Reads the system store of the current user; the store name "MY" set next is the
            // Windows personal store.
            var storage = new TElWinCertStorage { StorageType = TSBStorageType.stSystem, AccessType = TSBStorageAccessType.atCurrentUser };
            storage.SystemStores.Text = "MY";
            // Each certificate is converted only to test HasPrivateKey, so certificates without a
            // private key are left out. When qualifiedOnly is false, the second filter lets every
            // remaining certificate through.
            return storage.Certificates
                .Where(c => c.ToX509Certificate2(false).HasPrivateKey)
                .Where(c => !qualifiedOnly || c.Extensions.KeyUsage.NonRepudiation)
                .ToList();
        }

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        private TElX509Certificate SelectedCertificate =>
            certificatesList.SelectedIndices.Count > 0 ? certificates[certificatesList.SelectedIndices[0]] : null;

        /// <summary>
        /// Shows the dialog and returns the chosen certificate with the settings, or null when it
        /// is cancelled or no certificate is chosen. The counter-sign option sets the check box:
        /// checked or counter-sign only (fixed), allowed (free to choose), excluded (hidden), and
        /// unchecked for a first, current or single signature.
        /// </summary>
        public static SignSettings GetSettings(bool qualifiedOnly, CounterSignOption couterSign, DateTime documentDate, bool initialsSign = false, bool documentDateEnabled = true)
        {
            // Only non-repudiation certificates are listed when qualifiedOnly is set and the
            // counter-sign option is not AllCertificate. AllCertificate lists every certificate
            // with a private key, even for a qualified request.
            using (var form = new WinCertStorageForm(qualifiedOnly && couterSign != CounterSignOption.AllCertificate, true))
            {
                // Each combo lists all members of its enum, and the default is chosen after the
                // data source is bound, since SelectedItem has to be one of the bound items.
                form.xadesType.DataSource = Enum.GetValues(typeof(XadesType)).Cast<XadesType>().ToList();
                form.xadesType.SelectedItem = XadesType.BES;
                form.hashType.DataSource = Enum.GetValues(typeof(HashType)).Cast<HashType>().ToList();
                form.hashType.SelectedItem = HashType.Inherited;
                form.commitment.DataSource = Enum.GetValues(typeof(CommitmentTypeIndication)).Cast<CommitmentTypeIndication>().ToList();
                // An initials signature fixes the commitment to Initials and locks the box;
                // otherwise Proof_of_approval is the editable default.
                form.commitment.SelectedItem = initialsSign ? CommitmentTypeIndication.Initials : CommitmentTypeIndication.Proof_of_approval;
                form.commitment.Enabled = !initialsSign;
                // A date below the picker's MinDate, such as an unset DateTime.MinValue, would
                // make setting Value throw, so the current time is used instead.
                form.documentDate.Value = documentDate < form.documentDate.MinDate ? DateTime.Now : documentDate;
                form.documentDate.Enabled = documentDateEnabled;
                // The check box starts checked only for csoChecked and CounterSignOnly. It is
                // editable only for Allow, csoChecked and csoUnChecked, and hidden only for
                // csoExcluded. CounterSignOnly, for example, shows it checked but locked.
                form.counterSign.Checked = couterSign == CounterSignOption.csoChecked || couterSign == CounterSignOption.CounterSignOnly;
                form.counterSign.Enabled = couterSign == CounterSignOption.Allow || couterSign == CounterSignOption.csoChecked || couterSign == CounterSignOption.csoUnChecked;
                form.counterSign.Visible = couterSign != CounterSignOption.csoExcluded;

                // Cancel, closing the window, or OK with no row selected all give null.
                if (form.ShowDialog() != DialogResult.OK || form.SelectedCertificate == null)
                {
                    return null;
                }

                // The caller's counter-sign option and its initials and qualified flags are passed
                // through unchanged next to the user's choices. The document date is read from the
                // picker even when the picker was disabled, in which case it equals the value
                // seeded above.
                return new SignSettings(form.documentDate.Value)
                {
                    Certificate = form.SelectedCertificate,
                    XAdESType = (XadesType)form.xadesType.SelectedItem,
                    HashType = (HashType)form.hashType.SelectedItem,
                    CommitmentTypeIndication = (CommitmentTypeIndication)form.commitment.SelectedItem,
                    CounterSignedOption = form.counterSign.Checked,
                    FirstCounterSignOption = couterSign,
                    DocumentDateEnabled = documentDateEnabled,
                    InitialsSign = initialsSign,
                    QualifiedOnly = qualifiedOnly,
                    City = form.city.Text,
                    SignerRole = form.signerRole.Text
                };
            }
        }

        /// <summary>Shows the certificates alone and returns the chosen one, or null.</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 ChooseCertificate()
        {
            // No qualified filter and no settings panel, so every certificate with a private key
            // is listed in the shorter dialog.
            using (var form = new WinCertStorageForm(false, false))
            {
                // The chosen certificate is converted to the framework type; cancel or no
                // selection gives null.
                return form.ShowDialog() == DialogResult.OK ? form.SelectedCertificate?.ToX509Certificate2(false) : null;
            }
        }

        /// <summary>
        /// The certificate of the personal store with this serial number (hex, as the signature
        /// forms write it: no separators, case ignored), or null.
        /// </summary>
        public static TElX509Certificate GetCertificateBySerialNumber(string serialNumber)
        {
            if (serialNumber.IsNullOrEmpty())
            {
                return null;
            }
            // Spaces and dashes are stripped from the input. Each store certificate's serial bytes
            // become hex pairs with the dashes removed, and the two are compared ignoring case.
            // For example, bytes 0x1A and 0x2B give "1A-2B", then "1A2B", which matches the input
            // "1a 2b" or "1A-2B".
            var wanted = serialNumber.Replace(" ", string.Empty).Replace("-", string.Empty);
            // The first match wins, and no match gives null. GetCertificates(false) still applies
            // the private-key filter, so a certificate without a private key is never found.
            return GetCertificates(false).FirstOrDefault(c =>
                string.Equals(BitConverter.ToString(c.SerialNumber).Replace("-", string.Empty), wanted, StringComparison.OrdinalIgnoreCase));
        }
    }
}
