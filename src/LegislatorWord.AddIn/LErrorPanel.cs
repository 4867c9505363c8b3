/*
 * Wraps an error list, a bottom message label and a top button into one pane, and re-raises their
 * events with the pane as sender. Building the pane registers it with the given IWordMain as both
 * ErrorPanel and FormErrorPanel, so errors arrive through Errors, RefreshError and ClickError,
 * which all forward to the inner list. ErrorsCount likewise reads back from that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.UserControls;
using LegislatorWord.Document.UserControls.Views;
using EventArgs = System.EventArgs;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The legislative-technique (ZTP) error pane of a document window: the engine's error list,
    /// a line for the last error of the analysis and a button that fixes every punctuation error.
    /// </summary>
    public class LErrorPanel : UserControl, ILErrorPanel
    {
        private readonly LErrorList errorList;
        private readonly Label errorText = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 20, ForeColor = System.Drawing.Color.DarkRed };
        private readonly Button fixAllPunct = new Button { Dock = DockStyle.Top, Text = "Popraw wszystkie błędy interpunkcyjne" };

        public event EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>> FixButtonClicked;
        public event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> ErrorItemClicked;
        public event EventHandler<EventArgs> FixAllPunctErrorsClicked;

        public LErrorPanel(IWordMain wMain)
        {
            // The list is created from the same IWordMain that gets this pane below.
            errorList = new LErrorList(wMain) { Dock = DockStyle.Fill };
            // The list's event args pass through unchanged; only the sender becomes this pane.
            errorList.FixButtonClicked += (s, e) => FixButtonClicked?.Invoke(this, e);
            errorList.ErrorItemClicked += (s, e) => ErrorItemClicked?.Invoke(this, e);
            fixAllPunct.Click += (s, e) => FixAllPunctErrorsClicked?.Invoke(this, EventArgs.Empty);
            // Docking runs from the last-added control back to the first, so adding the Fill list
            // first leaves it only the space that the button and label don't take.
            Controls.Add(errorList);
            Controls.Add(fixAllPunct);
            Controls.Add(errorText);
            // the engine reports every node's errors to this pane
            wMain.ErrorPanel = this;
            wMain.FormErrorPanel = this;
        }

        public bool TaskPaneFromWordVisible { get; set; }

        public string ErrorText
        {
            get { return errorText.Text; }
            set { errorText.Text = value; }
        }

        public Microsoft.Office.Interop.Word.Window WordWindow { get; set; }

        public ILErrorList ErrorList
        {
            get { return errorList; }
            // The setter ignores its value, so the list built in the constructor is the one always
            // returned.
            set { }
        }

        public List<ITreeElem<IDocumentElement>> Errors
        {
            // There is no getter; the inner list keeps the node list.
            set { errorList.Errors = value; }
        }

        public int ErrorsCount => errorList.ErrorsCount;

        public void RefreshError(ITreeElem<IDocumentElement> node) => errorList.RefreshError(node);

        public void ClickError(ITreeElem<IDocumentElement> node) => errorList.ClickError(node);

        public void FixAllPuctErrors() => errorList.FixAllPuctErrors();
    }
}
