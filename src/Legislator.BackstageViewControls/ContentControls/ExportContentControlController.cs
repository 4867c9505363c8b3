using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class ExportContentControlController : IExportContentControlController
    {
        private ExportContentControl Control;

        public IExportController ExportController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public ExportContentControlController(IExportController exportController, IMessageBoxControllerSingleton messageBoxController)
        {
            ExportController = exportController;
            MessageBoxController = messageBoxController;
        }

        /// <summary>
        /// Builds the export page on the first call and adds it to the parent; an empty name keeps
        /// the page on the tab it shows.
        /// </summary>
        public void SelectTab(string name, Control parent)
        {
            if (Control.IsNull())
            {
                Control = new ExportContentControl(ExportController, MessageBoxController);
                parent.Controls.Add(Control);
                Application.DoEvents();
                parent.Refresh();
            }
            if (name.IsNotNullOrEmpty())
            {
                Control.SelectTab(name);
            }
        }
    }
}
