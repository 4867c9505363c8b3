/*
 * Presents a product FAQ as a drill-down: choosing a product loads its groups, choosing a group
 * loads its questions, and choosing a question loads its answer. Each lookup opens its own
 * FaqController, which is disposed right after the call. Each lookup runs through Show, so a
 * failure ends up as text in the answer box. The product list stays empty until InitializeData is
 * called.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Crm;

namespace Solmeren.Crm.Client.UI.WinForms.Forms
{
    /// <summary>
    /// The FAQ of the given products: a product's groups, a group's questions and a question's answer,
    /// each read from the CRM with FaqController when chosen.
    /// </summary>
    internal class FaqForm : XtraForm
    {
        private readonly ListBox lstProducts = new ListBox { Name = "lstProducts", DisplayMember = "ProductName" };
        private readonly ListBox lstGroups = new ListBox { Name = "lstGroups", DisplayMember = "GroupName" };
        private readonly ListBox lstItems = new ListBox { Name = "lstItems", DisplayMember = "Question" };
        private readonly MemoEdit txtAnswer = new MemoEdit { Name = "txtAnswer", ReadOnly = true };

        public FaqForm()
        {
            Text = "Najczęściej zadawane pytania";
            Icon = Properties.Resources.Crm;
            Size = new Size(900, 600);
            // The top row holds the three lists side by side, and the bottom row holds the answer
            // box, which spans all three columns through SetColumnSpan.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            for (int i = 0; i < 3; i++)
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            foreach (Control control in new Control[] { lstProducts, lstGroups, lstItems, txtAnswer })
                control.Dock = DockStyle.Fill;
            layout.Controls.Add(lstProducts, 0, 0);
            layout.Controls.Add(lstGroups, 1, 0);
            layout.Controls.Add(lstItems, 2, 0);
            layout.Controls.Add(txtAnswer, 0, 1);
            layout.SetColumnSpan(txtAnswer, 3);
            Controls.Add(layout);

            lstProducts.SelectedIndexChanged += (s, e) => Show(() =>
            {
                // Clears the questions of the previous product's group before new groups load. If
                // nothing is selected, the group list keeps its old contents.
                lstItems.DataSource = new FaqItemsResponse[0];
                if (lstProducts.SelectedItem is FaqProductResponse product)
                    using (var controller = new FaqController())
                        lstGroups.DataSource = controller.GetGroups(product.Id);
            });
            lstGroups.SelectedIndexChanged += (s, e) => Show(() =>
            {
                if (lstGroups.SelectedItem is FaqGroupsResponse group)
                    using (var controller = new FaqController())
                        lstItems.DataSource = controller.GetGroupItems(group.Id);
            });
            lstItems.SelectedIndexChanged += (s, e) => Show(() =>
            {
                // Blanked first, so selecting no question leaves the answer empty rather than
                // stale.
                txtAnswer.Text = string.Empty;
                if (lstItems.SelectedItem is FaqItemsResponse item)
                    using (var controller = new FaqController())
                        txtAnswer.Text = controller.GetFaqItem(item.Id).Answer;
            });
        }

        public void InitializeData(FaqProductResponse[] products)
        {
            // ToList copies the array into a list, and a null array throws here rather than inside
            // Show.
            lstProducts.DataSource = products.ToList();
        }

        /// <summary>
        /// Any exception thrown by load has its message written into the answer box instead of
        /// escaping the event handler.
        /// </summary>
        private void Show(Action load)
        {
            try
            {
                load();
            }
            catch (Exception ex)
            {
                txtAnswer.Text = ex.Message;
            }
        }
    }
}
