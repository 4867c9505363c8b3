/*
 * Describes the ribbon main window: access to MDI children, window state and handle, backstage and
 * tab navigation, refreshing the recent-file list, print preview and temp-file cleanup. Its
 * Form-shaped members (MdiChildren, MdiParent, WindowState, Handle, BeginInvoke, Activate and
 * Close) match System.Windows.Forms.Form, so a Form subclass can satisfy them with members it
 * inherits.
 */
using System;
using System.Windows.Forms;
using Solmeren.Common.Interfeces.Forms;

namespace Solmeren.Core.UI.Views
{
    public interface IRibbonMainForm:IMainForm, IRibbonFormView,IContainerControl
    {
        Form[] MdiChildren { get; }
        Form MdiParent { get; set; } 
        Form ActiveMdiChild { get; }
        void RefreshRecentlyUsedList(string filePath = null,bool refresh = true);
        void MinimizeOnWordOpen(string filePath = null);
        void Close();
        void Activate();
        void ShowPrintPreview(string pdfFilePath = null);
        void ShowExportTab(string tabName = null);
        void ShowShareTab();
        void ShowOptionsTab(string tabName = null);
        /// <summary>
        /// filePath can be left out, in which case it is null.
        /// </summary>
        IOpenedFile GetOpenFileResult(string filePath = null);
        FormWindowState WindowState { get; set; }
        IntPtr Handle { get; }
        void ShowBackstageView();
        void HideBackstageView(bool showStatusBar = true);
        IAsyncResult BeginInvoke(Delegate method);
        IAsyncResult BeginInvoke(Delegate method, params object[] args);
        bool PreventPageChanging { set; }
        void DeleteTempFiles(string dir);

    }
}
