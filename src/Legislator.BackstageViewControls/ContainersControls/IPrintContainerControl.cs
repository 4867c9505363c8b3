/*
 * Contract for a disposable print container that reports whether a document is open and loads a
 * PDF from a path.
 */
using Legislator.Forms.Controllers;
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IPrintContainerControl : IDisposable
    {
        IMessageBoxControllerSingleton MessageBoxController { get; }
        bool IsDocumentOpened { get; }
        void LoadPdf(string filePath);
    }
}
