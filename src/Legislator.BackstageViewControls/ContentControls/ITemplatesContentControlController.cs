/*
 * Contract for the templates content controller: it exposes the templates controller, selects a
 * named tab in a parent control, and raises the two merge item click events.
 */
using Legislator.BackstageViewControls.Controllers;
using System;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface ITemplatesContentControlController
    {
        event EventHandler MergeCommentsItemClick;
        event EventHandler MergeMultiWayProcessingItemClick;

        ITemplatesControllerSingleton TemplatesController { get;  }
        void SelectTab(string name, Control parent);
    }
}
