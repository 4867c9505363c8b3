/*
 * Creates a RecentlyUsedRecentItemControl inside a given parent control and forwards refresh and
 * tab-selection requests to it. The constructor keeps the five injected controllers only at
 * runtime, and CreateControl passes them on when it builds the item control. Both public methods
 * call CreateControl before using the Control field, so either may be called first. The parent
 * passed when the control is created becomes its host.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContentControls {
  public class RecentlyUsedContentControlController : IRecentlyUsedContentControlController {

    /// <summary>
    /// Shared by RefreshItems and SelectRecentlyUsedTab so both act on one item control; it is null
    /// until CreateControl assigns it.
    /// </summary>
    private RecentlyUsedRecentItemControl Control = null;

    private IStartupControllerSingleton StartupController = null;

    public IZipxConfigurationControllerSingleton   ZipxConfigurationController           { get; }
    public IRecentlyUsedFilesController            RecentlyUsedFilesController            { get; }
    public ILogFileControllerSingleton             LogFileController                     { get; }
    public IMessageBoxControllerSingleton          MessageBoxController                  { get; }

    public bool Initialized { get; set; } = false;

    public RecentlyUsedContentControlController(IRecentlyUsedFilesController          recentlyUsedFilesController
                                            ,   IZipxConfigurationControllerSingleton   zipxConfigurationController
                                            ,   ILogFileControllerSingleton             logFileController
                                            ,   IMessageBoxControllerSingleton          messageBoxController
                                            ,   IStartupControllerSingleton             startupController) {
      // Under the Windows Forms designer the usage mode is design time, so nothing is stored and
      // every controller stays null.
      if(LicenseManager.UsageMode == LicenseUsageMode.Runtime) {
        this.RecentlyUsedFilesController          = recentlyUsedFilesController;
        this.ZipxConfigurationController          = zipxConfigurationController;
        this.LogFileController                    = logFileController;
        this.MessageBoxController                 = messageBoxController;
        this.StartupController                    = startupController;
      }
    }

    /// <summary>
    /// A null recentlyUsedFilesController is passed straight through to the item control unchanged.
    /// </summary>
    public void RefreshItems(Control parent, IRecentlyUsedFilesController recentlyUsedFilesController = null) {
      CreateControl(parent);
      this.Control.RefreshItems(recentlyUsedFilesController);
    }

    public void SelectRecentlyUsedTab(Control parent) {
      this.CreateControl(parent);
      this.Control.SelectRecentlyUsedTab();
    }

    private void CreateControl(Control parent) {
      if(this.Control.IsNull()) {
        this.Control = new RecentlyUsedRecentItemControl(this.RecentlyUsedFilesController
                                                        ,this.ZipxConfigurationController
                                                        ,this.LogFileController
                                                        ,this.MessageBoxController
                                                        ,this.StartupController);

        parent.Controls.Add(this.Control);

        // Set only after the control has been added, so it reports that the parent now hosts one.
        this.Initialized = true;
        // Pumping pending window messages lets the new control finish its creation and layout
        // before the parent is repainted.
        Application.DoEvents();
        parent.Refresh();
      }
    }
  }
}
