/*
 * Returns the FAQ form built by FaqFormController, called with true and a one-item array naming
 * Legislator.
 */
using Solmeren.Crm.Client.UI.WinForms;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public class ShowFaqFormController : IShowFaqFormController
    {
        public Form Show()
        {
            return new FaqFormController().GetFaqForm(true, new string[] { "Legislator" });
        }
    }
}
