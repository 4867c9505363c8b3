/*
 * Declares how a changed paragraph is recognised again, in two overloads: one starts from a given
 * tree node and its previous node, the other from the paragraph alone. Both return the paragraphs
 * still to parse through nextParagraphsToParse and flag an unrecognised element through
 * undefinedElem. Because the tree, documentType and documentTypeParagraphNr are passed by ref, a
 * call can change which document type applies.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Ponowne rozpoznanie zmienionych i nowych akapitów (ParagraphsChanger).
    /// </summary>
    public interface IParagraphsChanger
    {
        IWordParagraph ParagraphChanged(ref ITreeElem<IDocumentElement> node, IWordParagraph paragraph, out List<int> nextParagraphsToParse, ITreeElem<IDocumentElement> prevNode, out bool undefinedElem, ref ITreeElem<IDocumentElement> tree, ILErrorPanel formErrorPanel, DocumentGroup documentGroup, ref DocumentType documentType, List<DocumentType> docTypes, ILErrorPanel errorPanel, ref int documentTypeParagraphNr, Formatting.IGlobalFormattingSettings formatting, ILTreeView formTree, IParsingArgs args);
        /// <summary>
        /// The parameters come in a different order from the overload above: documentType and
        /// docTypes come before formErrorPanel, so a positional call cannot be copied from one
        /// overload to the other.
        /// </summary>
        IWordParagraph ParagraphChanged(IWordParagraph paragraph, out List<int> nextParagraphsToParse, out bool undefinedElem, ref ITreeElem<IDocumentElement> tree, ref DocumentType documentType, List<DocumentType> docTypes, ILErrorPanel formErrorPanel, DocumentGroup documentGroup, ILErrorPanel errorPanel, ref int documentTypeParagraphNr, Formatting.IGlobalFormattingSettings formatting, ILTreeView formTree, IParsingArgs args);
    }
}
