using System;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Crm;
using Solmeren.Crm.Client.UI.WinForms.Forms;

namespace Solmeren.Crm.Client.UI.WinForms
{
    /// <summary>
    ///     Controls operations supported by <see cref="FaqForm" />.
    /// </summary>
    public class FaqFormController : IDisposable
    {
        /// <summary>
        ///     Get the form service for retrieving FAQ form.
        /// </summary>
        /// <param name="showContainigNameFragment">Show products where the name contains provided [applicationNames] or only the products having the exact name as [applicationNames].</param>
        /// <param name="applicationNames">Application names.</param>
        public Form GetFaqForm(bool showContainigNameFragment, params string[] applicationNames)
        {
            // The bool receiver is only a hook for the MainForm extension; the form is found from
            // the open forms.
            var mainForm = showContainigNameFragment.MainForm();
            // Without a live main window nothing is created and null is returned, since the FAQ
            // form needs an MDI parent.
            if (mainForm.IsNotNullAndDisposed())
            {
                // Keeps one FAQ window per main window: an existing one is activated and returned,
                // and applicationNames are then not applied.
                foreach (Form mdiChildrenForm in mainForm.MdiChildren)
                {
                    if (mdiChildrenForm is FaqForm)
                    {
                        mdiChildrenForm.Activate();
                        return mdiChildrenForm as FaqForm;
                    }
                }
                var faqForm = new FaqForm();
                if (applicationNames.IsNotNull() && applicationNames.Length > 0)
                {
                    // equals is the inverse of showContainigNameFragment, so true selects
                    // substring matching of product names.
                    var products = new FaqController().GetProducts().Where(x => x.ProductName.ContainsInTable(applicationNames, true, !showContainigNameFragment));
                    faqForm.InitializeData(products.ToArray());
                }
                else
                {
                    // With no names given the form opens with an empty product list, not all
                    // products.
                    faqForm.InitializeData(new FaqProductResponse[] { });
                }
                faqForm.MdiParent = mainForm;
                faqForm.Show();
                return faqForm;
            }
            return null;
        }

        /// <summary>
        ///     Disposes <see cref="FaqFormController" />.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
