/*
 * Contract for the startup content controller: it selects a tab, optionally by name, under a
 * settable ParentControl. It raises events for item clicks and for opening the activation or
 * institution options tabs.
 */
using System;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface IStartupContentControlController
    {
        void SelectTab(string name = null);

        Control ParentControl { get; set; }

        event EventHandler OpenActivationOptionsTab;
        event EventHandler OpenInstitutionOptionsTab;
        event EventHandler BrowseItemClick;
        event EventHandler NewEmptyItemClick;
        event EventHandler SollalorItemClick;
        event EventHandler BeltetoItemClick;
        event EventHandler MineroItemClick;

    }
}
