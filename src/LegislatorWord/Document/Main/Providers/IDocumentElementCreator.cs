/*
 * Declares how tree nodes get document elements: building one element for a chosen structure
 * element, or parsing a node and its Word paragraph into elements. Parsing also reports level,
 * previous element and candidate next structure elements so the caller can place the node.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Document.Main.Models;

using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.StructureElement;
using System;
using System.Collections.Generic;
using System.Linq;
namespace LegislatorWord.Document.Main.Providers
{
    public interface IDocumentElementCreator
    {
        /// <summary>
        /// Two overloads differ only in whether the structure element comes with its regular
        /// expression.
        /// </summary>
        IDocumentElement CreateNewDocumentElement(StructElemWithRegEx newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup);
        IDocumentElement CreateNewDocumentElement(IStructureElement newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup);
        /// <summary>
        /// Returns a list because one paragraph may yield several elements; the out values describe
        /// where they belong and what may follow.
        /// </summary>
        List<IDocumentElement> CreateDocumentElementOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, IWordParagraph paragraph, out Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, out IStructureElement prevNodeWithSyntacticError_correctElem, out List<IStructureElement> possibleNextStructElems, DocumentGroup documentGroup, ITreeElem<IDocumentElement> tree, DocumentType documentType, List<DocumentType> docTypes, bool checkNoteReferences);
    }
}
