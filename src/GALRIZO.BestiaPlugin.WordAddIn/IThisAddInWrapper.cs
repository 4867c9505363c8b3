using System;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.WordAddIn
{
    /// <summary>
    /// What the report flows need from the add-in: the active document, the progress and error messages, the notice
    /// that the add-in is working and the Legislator editor's controller.
    /// </summary>
    public interface IThisAddInWrapper
    {
        Microsoft.Office.Interop.Word.Document Document { get; }

        void ShowProgressWindow(string title, string message);

        void ShowErrorMessage(Exception ex);

        void ShowErrorMessage(string message);

        void ShowErrorMessage(string message, Exception ex);

        void BeginNoticeAboutPluginAction();

        void EndNoticeAboutPluginAction();

        IController GetLegislatorController();
    }
}
