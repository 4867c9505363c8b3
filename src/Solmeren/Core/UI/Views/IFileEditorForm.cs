/*
 * Describes a form that edits one file: opening, saving or saving as, modification state and a
 * DocumentSaved event.
 */
using System;

namespace Solmeren.Core.UI.Views
{
    public interface IFileEditorForm
    {
        event EventHandler DocumentSaved;
        string FileName { get; }
        bool IsModified { get; set; }
        bool Modified { get; }
        void OpenFile(string fileName);
        void SaveAsFile(string fileName);
        /// <summary>
        /// A bare Save() means fullSave false, showMessage true and saveToZipx false.
        /// </summary>
        bool Save(bool fullSave = false, bool showMessage = true, bool saveToZipx = false);
        void SaveAs();
        void Close();
    }
}
