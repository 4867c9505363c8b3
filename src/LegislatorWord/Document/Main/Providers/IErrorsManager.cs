/*
 * Declares how structure errors are shown and repaired. One call refreshes a node's entry in a
 * given error panel, and the others return lists of Word paragraphs built from a node and the
 * tree.
 */
using LegislatorWord.DocTree;
using LegislatorWord.Document.UserControls.Views;

using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.UserControlsAndForms.Forms;
using System;
using System.Collections.Generic;
namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// The panel to update is passed in on each call.
    /// </summary>
    public interface IErrorsManager
    {
        /// <summary>
        /// Refreshes the node's entry in errorPanel.
        /// </summary>
        void RefreshErrorOnList(ITreeElem<IDocumentElement> node, ILErrorPanel errorPanel);
        /// <summary>
        /// Takes the full editing context (tree, type, indent, group, tree form and document
        /// types), which IWordMain.FixError, given only node and error, must supply.
        /// </summary>
        List<IWordParagraph> FixError(ITreeElem<IDocumentElement> node, IErrorObject error, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, DocumentGroup documentGroup, ILTreeView formTree, List<DocumentType> docTypes);
        /// <summary>
        /// Needs only the node, the error and the tree, with no group, type or indent.
        /// </summary>
        List<IWordParagraph> MergeWithUnit(ITreeElem<IDocumentElement> node, IErrorObject error, ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Takes the document type but no tree, so it has only the node to work from.
        /// </summary>
        List<IWordParagraph> GetMetricsParagraphsAfterLegalBasisToMerge(ITreeElem<IDocumentElement> node, DocumentType documentType);
        /// <summary>
        /// p is a string passed through unchanged. nextNodesToChange lists the further nodes that
        /// share the symbol.
        /// </summary>
        List<IWordParagraph> ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(ITreeElem<IDocumentElement> node, string p, List<ITreeElem<IDocumentElement>> nextNodesToChange, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent, ILTreeView formTree, List<DocumentType> docTypes);
    }
}
