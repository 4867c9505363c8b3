/*
 * Contract for the share content controller: it exposes the share controller and selects its tab
 * in a parent control.
 */
using Legislator.BackstageViewControls.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface IShareContentControlController
    {
        IShareController ShareController { get; }
        void SelectTab(Control parent);
    }
}
