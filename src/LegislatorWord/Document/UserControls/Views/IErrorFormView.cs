/*
 * Form contract for showing a single error: callers fill the write-only text fields, and the form
 * raises FixButtonClicked carrying the Node and Error it was given.
 */
using System;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Utils;

namespace LegislatorWord.Document.UserControls.Views
{
    public interface IErrorFormView
    {
        string ParagraphText { set; }
        string ErrorType { set; }
        string Element { set; }
        string Description { set; }
        int LineNr { set; }
        bool FixErrorVisible { set; }
        ITreeElem<IDocumentElement> Node { get; }
        IErrorObject Error { get; }

        event EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>> FixButtonClicked;

        void LoadData();
        void ShowForm();
        void CloseForm();
    }
}
