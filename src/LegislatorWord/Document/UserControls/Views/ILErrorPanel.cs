/*
 * Panel contract that exposes an ILErrorList through ErrorList and repeats that list's Errors,
 * RefreshError, ClickError, ErrorsCount, FixAllPuctErrors and event members. It adds a visibility
 * flag, error text and the Word window, plus FixAllPunctErrorsClicked, whose plain EventArgs carry
 * no node.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using Microsoft.Office.Interop.Word;
using LegislatorWord.DocTree.Utils;
using EventArgs = System.EventArgs;

namespace LegislatorWord.Document.UserControls.Views
{
    public interface ILErrorPanel
    {
        bool TaskPaneFromWordVisible { set; get; }
        string ErrorText { set; get; }
        Window WordWindow { set; get; }
        ILErrorList ErrorList { get; set; }
        List<ITreeElem<IDocumentElement>> Errors { set; }
        void RefreshError(ITreeElem<IDocumentElement> node);
        void ClickError(ITreeElem<IDocumentElement> node);

        int ErrorsCount { get; }
        void FixAllPuctErrors();
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>> FixButtonClicked;
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> ErrorItemClicked;
        event EventHandler<EventArgs> FixAllPunctErrorsClicked;
    }
}
