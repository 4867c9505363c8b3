/*
 * Shows a read-only modal dialog that lists the main fields of one certificate as name and value
 * rows. Both static ShowCertificate entries end in the single constructor. The SecureBlackbox
 * overload first converts its certificate to the framework type and passes it on, so every display
 * builds, shows and disposes the form the same way.
 */
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SBX509;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Szczegóły certyfikatu: podmiot, wystawca, numer seryjny, okres ważności i odcisk.
    /// </summary>
    public class CertDetailsForm : DevExpress.XtraEditors.XtraForm
    {
        public CertDetailsForm(X509Certificate2 certificate)
        {
            Text = "Certyfikat";
            Size = new Size(560, 300);
            StartPosition = FormStartPosition.CenterScreen;
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Pole", 150);
            list.Columns.Add("Wartość", 380);
            // Each call appends one two-column row, with the field name in the first column and
            // its value in the second, in the order the calls are made.
            void Add(string name, string value) => list.Items.Add(new ListViewItem(new[] { name, value }));
            Add("Wystawiony dla", certificate.Subject);
            Add("Wystawiony przez", certificate.Issuer);
            Add("Numer seryjny", certificate.SerialNumber);
            // Both validity bounds use the same year-month-day, 24-hour pattern rather than the
            // user's short date form.
            Add("Ważny od", certificate.NotBefore.ToString("yyyy-MM-dd HH:mm:ss"));
            Add("Ważny do", certificate.NotAfter.ToString("yyyy-MM-dd HH:mm:ss"));
            Add("Odcisk palca", certificate.Thumbprint);
            var close = new Button { Text = "Zamknij", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(close);
            AcceptButton = close;
        }

        public static void ShowCertificate(TElX509Certificate certificate)
        {
            ShowCertificate(certificate.ToX509Certificate2(false));
        }

        public static void ShowCertificate(X509Certificate2 certificate)
        {
            // The using block disposes the form once the modal ShowDialog returns, because a form
            // shown with ShowDialog is not disposed when it closes.
            using (var form = new CertDetailsForm(certificate))
            {
                form.ShowDialog();
            }
        }
    }
}
