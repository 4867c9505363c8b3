/*
 * Declares the operations that match a structure element, a paragraph or a node with its neighbour
 * before or after it in the document tree. Positions are given as paragraph numbers. Each method
 * takes the tree by ref, so a caller must keep the tree reference it gets back. Each returns a
 * list of Word paragraphs. The document group, document type and global left indent are passed on
 * every call, because nothing in the interface holds them between calls.
 */
using LegislatorWord.Document.Main.Models;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.StructureElement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Dopasowanie elementów struktury do sąsiednich węzłów drzewa (MatchStructureElementsService).
    /// </summary>
    public interface IMatchStructureElementsService
    {
        /// <summary>
        /// Only this method is also given the node after the element, as nodeAfterLL. The others
        /// find their neighbours from paragraph numbers alone.
        /// </summary>
        List<IWordParagraph> MatchElementToElementAfter(int paragraphOfElemNr, ITreeElem<IDocumentElement> nodeAfterLL, bool levelUp, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        /// <summary>
        /// Only this method and MatchFirstParagraphToParagraphBefore report their outcome through
        /// the out flag matched. The other methods return only the list.
        /// </summary>
        List<IWordParagraph> MatchElementToElementBefore(int paragraphOfElemNr, bool levelUp, out bool matched, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        /// <summary>
        /// Has the same parameter list as the variant below, so the compiler cannot catch a call to
        /// the wrong one.
        /// </summary>
        List<IWordParagraph> MatchPreviousOfFirstParagraphToFirstParagraph1(int firstParagraphNr, bool levelUp, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        List<IWordParagraph> MatchPreviousOfFirstParagraphToFirstParagraph2(int firstParagraphNr, bool levelUp, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        List<IWordParagraph> MatchFirstParagraphToParagraphBefore(int firstParagraphNr, bool levelUp, out bool matched, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        List<IWordParagraph> MatchBeforeFirstParagraphToFirstParagraph(int firstParagraphNr, bool levelUp, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        List<IWordParagraph> MatchParagraphToParagraphBefore(int paragraphNr, bool levelUp, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        List<IWordParagraph> MatchParagraphToParagraphAfter(int paragraphNr, bool levelUp, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        /// <summary>
        /// The only matching method without a levelUp flag.
        /// </summary>
        List<IWordParagraph> MatchNodeToNodeAfter(int parNr, ref ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
    }
}
