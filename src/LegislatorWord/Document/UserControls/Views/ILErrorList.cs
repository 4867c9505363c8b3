/*
 * List contract for tree nodes that carry errors: Errors is a write-only setter for the nodes to
 * show, RefreshError and ClickError act on one node, and user actions come back through
 * FixButtonClicked and ErrorItemClicked.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Utils;
using EventArgs = System.EventArgs;

namespace LegislatorWord.Document.UserControls.Views
{
    public interface ILErrorList
    {
        List<ITreeElem<IDocumentElement>> Errors { set; }
        int ErrorsCount { get; }
        void RefreshError(ITreeElem<IDocumentElement> node);
        void ClickError(ITreeElem<IDocumentElement> node);
        void FixAllPuctErrors();

        event EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>> FixButtonClicked;
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> ErrorItemClicked;
    }
}
