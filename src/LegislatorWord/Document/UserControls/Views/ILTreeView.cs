/*
 * Contract between the document tree view and the code that drives it. Callers build the view from
 * ITreeElem nodes through the Add, Create and Draw methods and set display state through
 * properties. User actions such as clicks, refreshes, legal-basis edits and XML creation come back
 * as events. Save and load hand a LegislatorInfo to the view, and the view exposes it again
 * through the LegislatorInfo property.
 */
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;
using System;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.Document.Main;
using System.Collections.Generic;
using System.Windows.Forms;
using LegislatorWord.Configuration;
using Color = System.Drawing.Color;
using EventArgs = System.EventArgs;
using LegislatorWord.DocTree.Utils;

namespace LegislatorWord.Document.UserControls.Views
{
    public interface ILTreeView
    {
        /// <summary>
        /// Czy widok this jest widokiem szablonu
        /// </summary>
        bool Template { set; }
        bool AutoRefreshTree { get; set; }
        IWordMain WordMain { get; }
        Window WordWindow { get; set; }

        /// <summary>
        /// Exposes the underlying WinForms control, so callers can reach its nodes directly as well
        /// as through the methods below.
        /// </summary>
        TreeView TreeView { get; }
        bool TaskPaneFromWordVisible { get; set; }

        bool DocumentProtected { set; }
        bool AutoAnalysis { get; set; }
        LegislatorInfo LegislatorInfo { get; }
        /// <summary>
        /// Obsługa NODa - zaznacza node z określonego typu
        /// </summary>
        /// <param name="n"></param>
        void SelectNode(ITreeElem<IDocumentElement> n);
        void SetRemovingErrorsButton();
        void SetTreeBackColor();
        bool HasAttachments();

        event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> ShowAttachmentProperties;
        event EventHandler<EventArgs> SetVisibilityOfErrorPanel;
        /// <summary>
        /// SetLegalBasis and GetLegalBasis take a plain object, which is the same type the three
        /// legal-basis events carry in their EventArgs.
        /// </summary>
        void SetLegalBasis(object e, string text);
        event EventHandler<EventArgs<object>> AddLegalBasis;
        event EventHandler<EventArgs<object>> RebuiltLegalBasis;
        event EventHandler<EventArgs<object>> RecognizeLegalBasis;
        string GetLegalBasis(object ev);
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>, bool>> Node_MouseDown;
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> NodeMouseClick;
        event EventHandler<EventArgs> RefreshAllTree;
        event EventHandler<EventArgs> RemoveEmptyParagraphs;
        event EventHandler<EventArgs> CreateXML;
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> NodeMouseDblClick;
        event EventHandler<EventArgs> AutoRefreshCheckedChanged;
        event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> TreeNodeAdded;

        /// <summary>
        /// Lets outside code check whether TreeNodeAdded already has a handler, because C# only
        /// lets the declaring class test an event for subscribers.
        /// </summary>
        bool TreeNodeAddedEventAssigned { get; }
        void DoRecognize();
        void OnDocumentSave(LegislatorInfo info);
        void OnDocumentLoad(LegislatorInfo info);
        /// <summary>
        /// Each Add overload returns a WinForms TreeNode for the element it is given, so callers
        /// can keep the tree element and its on-screen node together.
        /// </summary>
        TreeNode AddNode(ITreeElem<IDocumentElement> n);
        TreeNode AddNode(ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> n);
        TreeNode AddNodeAfterNode(ITreeElem<IDocumentElement> previousNode, ITreeElem<IDocumentElement> n);
        TreeNode AddNodeAfterNode(ITreeElem<IDocumentElement> previousNode, ITreeElem<IDocumentElement> newParent, ITreeElem<IDocumentElement> n, bool levelUp);
        TreeNode AddFirstChildNode(ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> n);
        void RefreshNextElemsOfNode(ITreeElem<IDocumentElement> n, string symbol);
        void RefreshNode(ITreeElem<IDocumentElement> n);
        /// <summary>
        /// DrawTree takes the whole tree from its root, DrawRootNodes takes only a list of
        /// top-level nodes, and DrawTreeOnForm takes no argument.
        /// </summary>
        void DrawTree(ITreeElem<IDocumentElement> tree);

        void DrawRootNodes(List<ITreeElem<IDocumentElement>> rootNodes);

        void DrawTreeOnForm();
        TreeNode CreateNode(ITreeElem<IDocumentElement> n);
        void AddFirstNodeToTree(ITreeElem<IDocumentElement> node);
    }
}
