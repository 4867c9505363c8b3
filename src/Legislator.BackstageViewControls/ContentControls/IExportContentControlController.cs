/*
 * Contract for the export content controller: it supplies export and message-box controllers and
 * selects a named tab inside a given parent control.
 */
using Legislator.BackstageViewControls.Controllers;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface IExportContentControlController
    {
        IExportController ExportController { get;}
        IMessageBoxControllerSingleton MessageBoxController { get; }

        void SelectTab(string name, Control parent);
    }
}
