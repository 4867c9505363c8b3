/*
 * Declares how the structural level of paragraphs is raised or lowered, either on Enter or over a
 * list of paragraphs. The calls that take the tree work on it, and ClearChangingLevelData takes
 * back the node list that the level-changing methods return through their out parameters.
 */
using LegislatorWord.DocTree;

using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main.Providers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// The tree is passed in, so the service keeps no document state.
    /// </summary>
    public interface IParagraphsLevelChangingService
    {
        /// <summary>
        /// Zmienia poziom na enter
        /// </summary>
        /// <param name="paragraphNrOnTree"></param>
        /// <param name="levelUp"></param>
        bool ChangeLevelOnEnter(int paragraphNrOnTree, bool levelUp, out bool clearParagraph, ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Batch form of the IWordMain method, with tree, group, type and indent added. The out
        /// list has the type that ClearChangingLevelData expects as its first argument.
        /// </summary>
        List<IWordParagraph> ChangeLevelOfParagraphs(List<IWordParagraph> paragraphs, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel1, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
        /// <summary>
        /// Takes only the paragraphs and the direction, with no tree or document context.
        /// </summary>
        List<IWordParagraph> ChangeLevel(List<IWordParagraph> paragraphs, bool levelUp);
        /// <summary>
        /// Takes the node list from a level change together with the paragraphs and the tree.
        /// </summary>
        void ClearChangingLevelData(List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> paragraphs, ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Single-paragraph form. changingParagraphs carries the whole batch being changed
        /// alongside the one paragraph.
        /// </summary>
        List<IWordParagraph> ChangeLevelOfParagraph(IWordParagraph paragraph, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> changingParagraphs, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent);
    }
}
