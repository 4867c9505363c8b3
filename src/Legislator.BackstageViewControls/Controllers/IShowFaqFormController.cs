/*
 * Contract that shows the FAQ form and returns that Form.
 */
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IShowFaqFormController
    {
        Form Show();
    }
}
