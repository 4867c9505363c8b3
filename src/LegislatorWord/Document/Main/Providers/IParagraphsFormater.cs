/*
 * Declares how Word paragraphs are formatted from their structure elements, with a call for a list
 * of paragraphs and a call for a single paragraph.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Formatting;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Formatowanie akapitów Worda według elementów struktury (ParagraphsFormater).
    /// </summary>
    public interface IParagraphsFormater
    {
        /// <summary>
        /// The tree, the document type and the global settings are passed on each call, and the
        /// formatted paragraphs come back as the return value.
        /// </summary>
        List<IWordParagraph> FormatParagraphs(List<IWordParagraph> paragraphs, ITreeElem<IDocumentElement> tree, DocumentType documentType, bool formatUnitErrors, bool removeOrphansAndWidows, IGlobalFormattingSettings formatting);
        void SetParagraphFormatting(IWordParagraph par, IGlobalFormattingSettings formatting);
    }
}
