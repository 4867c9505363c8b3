/*
 * A print page that hosts one injected print container control and forwards PDF loads and the
 * document-opened state to it. The private constructor sets a borderless, fill-docked layout with
 * no padding; at run time the public constructor stores the container and adds it to this
 * control's Controls.
 */
using System;
namespace Legislator.BackstageViewControls.ContentControls
{
    using BackstageViewControls.Controllers;
    
    using System.ComponentModel;
    using System.Windows.Forms;
    using ContainersControls;

    internal class PrintRecentItemControl : LegislatorRecentItemControl
    {
        private IPrintContainerControl PrintControl;

        public IPrintController PrintController { get; }

        public bool IsDocumentOpened => PrintControl.IsDocumentOpened;

        /// <summary>
        /// PrintRecentItemControl new instance.
        /// </summary>
        private PrintRecentItemControl()
        {
            this.ShowTitle = false;
            this.Dock = DockStyle.Fill;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MainPanel.PanelPadding = new Padding(0, 0, 0, 0);
        }

        /// <summary>
        /// PrintRecentItemControl new instance.
        /// </summary>
        public PrintRecentItemControl(IPrintController printController, IPrintContainerControl printContainerControl)
            : this()
        {
            // In the designer the container is neither stored nor added, so PrintControl and
            // PrintController stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            PrintController = printController;
            PrintControl = printContainerControl;
            this.Controls.Add(printContainerControl as Control);
        }

        /// <summary>
        /// Load pdf file path
        /// </summary>
        /// <param name="filePath"></param>
        public void LoadPdf(string filePath)
        {
            // A path with no existing file is ignored: nothing is loaded and no message is shown.
            if (filePath.FileExists())
            {
                PrintControl.LoadPdf(filePath);
            }
        }
    }
}
