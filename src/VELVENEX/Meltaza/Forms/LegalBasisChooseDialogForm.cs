/*
 * Shows the given products in a list for the user to pick one. The OK button stays disabled until
 * a list entry is a Product, and the caller reads that entry back through SelectedProduct. Setting
 * Caption stores the searched title and writes it into the label above the list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELVENEX.Meltaza.Model;

namespace VELVENEX.Meltaza.Forms
{
    /// <summary>
    /// The choice of one act among several found under the title searched (Caption).
    /// </summary>
    public class LegalBasisChooseDialogForm : Form
    {
        private readonly Label lblCaption = new Label { Location = new Point(12, 10), Size = new Size(468, 36) };
        private readonly ListBox lstProducts = new ListBox { Location = new Point(12, 50), Size = new Size(468, 180) };

        public LegalBasisChooseDialogForm(IEnumerable<Product> products)
        {
            Text = "Wybór aktu prawnego";
            ClientSize = new Size(492, 276);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // OK starts disabled and is enabled only by the selection handler below. Because it
            // carries DialogResult.OK, clicking it closes a form shown as a dialog with that
            // result.
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(320, 240), Enabled = false };
            var btnCancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(405, 240) };
            Controls.AddRange(new Control[] { lblCaption, lstProducts, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // The products are enumerated once, here. The list shows each item through its
            // ToString. Cast<object> is needed because AddRange takes an object array.
            lstProducts.Items.AddRange(products.Cast<object>().ToArray());
            // Clearing the selection disables OK again, because SelectedProduct is then null.
            lstProducts.SelectedIndexChanged += (sender, e) => btnOk.Enabled = SelectedProduct != null;
        }

        /// <summary>The title that was searched, shown above the acts found.</summary>
        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                // A null title leaves the label with the prefix alone, since string concatenation
                // treats null as empty.
                lblCaption.Text = "Znaleziono kilka aktów o tytule: " + value;
            }
        }

        private string caption;

        /// <summary>
        /// The as-cast yields null instead of throwing when nothing is selected.
        /// </summary>
        public Product SelectedProduct => lstProducts.SelectedItem as Product;
    }
}
