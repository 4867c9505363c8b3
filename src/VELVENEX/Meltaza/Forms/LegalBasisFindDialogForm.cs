/*
 * Searches the controller for acts whose title matches the typed text and that are in force on
 * CurrentDate, then lists them and preselects the first one. OK is enabled only while a Product is
 * selected. After the dialog closes, the caller reads SelectedProduct and the free-text
 * ArticleString.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELVENEX.Meltaza.Controllers;
using VELVENEX.Meltaza.Model;

namespace VELVENEX.Meltaza.Forms
{
    /// <summary>
    /// The search of a legal basis: the act is searched by its title among the acts in force on CurrentDate, one of the
    /// acts found is chosen and the units that are the basis are typed in.
    /// </summary>
    public class LegalBasisFindDialogForm : Form
    {
        private readonly ICurrentLegalRegulationsControllerSingleton controller;
        private readonly TextBox txtTitle = new TextBox { Location = new Point(12, 30), Width = 380 };
        private readonly Button btnSearch = new Button { Text = "Szukaj", Location = new Point(400, 28), Width = 80 };
        private readonly ListBox lstProducts = new ListBox { Location = new Point(12, 62), Size = new Size(468, 160) };
        private readonly TextBox txtArticle = new TextBox { Location = new Point(12, 248), Width = 468 };
        private readonly Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(320, 282), Enabled = false };
        private readonly Button btnCancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(405, 282) };

        public LegalBasisFindDialogForm(ICurrentLegalRegulationsControllerSingleton controller)
        {
            this.controller = controller;
            Text = "Wyszukiwanie podstawy prawnej";
            ClientSize = new Size(492, 318);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Tytuł aktu:", Location = new Point(12, 10), AutoSize = true });
            Controls.Add(new Label { Text = "Jednostki aktu (np. art. 18 ust. 2):", Location = new Point(12, 228), AutoSize = true });
            Controls.AddRange(new Control[] { txtTitle, btnSearch, lstProducts, txtArticle, btnOk, btnCancel });
            // Enter runs the search rather than confirming, so the chosen act can only be accepted
            // through the OK button.
            AcceptButton = btnSearch;
            CancelButton = btnCancel;
            btnSearch.Click += async (sender, e) =>
            {
                // The old results are removed before the await, so the list holds no stale acts
                // while the new search runs.
                lstProducts.Items.Clear();
                // CurrentDate is read at click time, so a date set after construction but before
                // searching is the one used.
                var products = await controller.FindProductsByTitle(txtTitle.Text, CurrentDate);
                lstProducts.Items.AddRange(products.Cast<object>().ToArray());
                // Setting index 0 raises SelectedIndexChanged, which enables OK. For example,
                // three results leave the first one selected and OK enabled, while zero results
                // select nothing.
                if (lstProducts.Items.Count > 0)
                    lstProducts.SelectedIndex = 0;
            };
            lstProducts.SelectedIndexChanged += (sender, e) => btnOk.Enabled = SelectedProduct != null;
        }

        /// <summary>The date on which the acts searched are in force.</summary>
        public DateTime CurrentDate { get; set; } = DateTime.Now;

        public Product SelectedProduct => lstProducts.SelectedItem as Product;

        /// <summary>
        /// The units are returned exactly as typed; this form neither parses nor checks them.
        /// </summary>
        public string ArticleString => txtArticle.Text;
    }
}
