/*
 * Creates the share content control on the first SelectTab call and adds it to the given parent.
 * Later calls do nothing, so the control stays inside the first parent it was given.
 */
using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class ShareContentControlController : IShareContentControlController
    {
        private ShareContentControl Control;

        public IShareController ShareController { get; }

        public ShareContentControlController(IShareController shareController)
        {
            this.ShareController = shareController;
        }

        public void SelectTab(Control parent)
        {
            if (Control.IsNull())
            {
                Control = new ShareContentControl(ShareController);
                parent.Controls.Add(Control);
                // This processes pending window messages so that the newly added control is laid
                // out before the parent repaints.
                Application.DoEvents();
                parent.Refresh();
            }
        }
    }
}
