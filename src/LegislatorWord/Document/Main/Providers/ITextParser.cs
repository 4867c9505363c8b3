/*
 * Declares parsing of one paragraph's text against the structure elements that may come next, to
 * build new document elements.
 */
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Rozpoznawanie tekstu akapitu według wyrażeń regularnych elementów struktury (TextParser).
    /// </summary>
    public interface ITextParser
    {
        /// <summary>
        /// Returns void, so the parsed elements come back only through the ref parameters
        /// newDocElems and newDocElem.
        /// </summary>
        void ParseText(List<IStructureElement> nextElems, IParagraphTextInEditor paragraphTextFromWord, ref List<IDocumentElement> newDocElems, ref IDocumentElement newDocElem, string textToParse, int startRangeOfFootNoteAtTheEnd, DocumentType documentType, List<DocumentType> docTypes, DocumentGroup documentGroup);
    }
}
