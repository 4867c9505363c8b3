/*
 * Turns paragraphs read from the editor into formatted Word paragraphs built from their
 * document-tree elements. FormatParagraphs finds each paragraph's tree node and has the node's
 * element build an IWordParagraph. SetParagraphFormatting then fills in any formatting the element
 * left unset, taking it from the global settings. For paragraphs whose text came from MS Word, the
 * node's stored text is refreshed from the Word range. That refresh goes through a
 * WordTextInTreeElementsManager created once in the constructor.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Formatting;

namespace LegislatorWord.Document.Main.Providers
{
    public class ParagraphsFormater : IParagraphsFormater
    {
        #region Fields

        private WordTextInTreeElementsManager _wordTextInTreeElementsManager;

        #endregion Fields

        #region Constructors

        public ParagraphsFormater()
        {
            InitializeFields();
        }

        #endregion Constructors

        #region Methods

        #region IParagraphsFormater Members

        /// <summary>
        /// The output keeps the input order. It drops paragraphs that have no tree node, that have
        /// empty text, or whose element is marked WithoutFormatting while the paragraph does not
        /// force formatting. The node's Word paragraph number is recorded as soon as the node is
        /// found, even if the paragraph is then skipped.
        /// </summary>
        public List<IWordParagraph> FormatParagraphs(List<IWordParagraph> paragraphs, ITreeElem<IDocumentElement> tree, DocumentType documentType, bool formatUnitErrors, bool removeOrphansAndWidows, IGlobalFormattingSettings formatting)
        {
            var formattedParagraphs = new List<IWordParagraph>();
            foreach (var paragraph in paragraphs)
            {
                var node = tree.GetTreeElemOfParagraph(paragraph.NrOnTree);
                if (node != null)
                {
                    node.ParagraphNumberInWord = paragraph.NrInWord;
                    var docElem = node.Key;
                    if (!docElem.StructureElem.WithoutFormatting || paragraph.FormatParagraph)
                    {
                        if (!paragraph.TextFromWord.EmptyText)
                        {
                            // The paragraph's flag is copied onto the element before the element
                            // builds its Word paragraph.
                            docElem.FormatParagraph = paragraph.FormatParagraph;
                            var par = docElem.GetWordParagraph(node, tree, documentType, formatting.GlobalLeftIndent);
                            SetParagraphFormatting(par, formatting);
                            formattedParagraphs.Add(par);

                            // The per-call options are copied onto every paragraph produced.
                            par.FormatUnitError = formatUnitErrors;
                            par.RemoveOrphansAndWidows = removeOrphansAndWidows;

                            if (paragraph.TextFromWord.Type == ParagraphTextInEditor.EditorType.MSWord)
                                RefreshTextFromWordInTreeElem(paragraph.NrOnTree, paragraph.TextFromWord.ParagraphTextInWord, node);
                        }
                    }
                }
            }
            return formattedParagraphs;
        }

        /// <summary>
        /// Only gaps are filled: a null font name, a zero font size, alignment none, and a missing
        /// or None line spacing rule take the global value. Anything the element already set is
        /// kept, and a null paragraph is ignored.
        /// </summary>
        public void SetParagraphFormatting(IWordParagraph par, IGlobalFormattingSettings formatting)
        {
            if (par != null)
            {
                if (par.FontName == null)
                    par.FontName = formatting.FontName;

                if (par.FontSize == 0.0f)
                    par.FontSize = formatting.FontSize;

                if (par.Alignment.Type == Paragraph_Alignment.AlignmentType.none)
                    par.Alignment.Type = formatting.Alignment;

                if ((par.LineSpacingRule != null && par.LineSpacingRule.Type == Paragraph_LineSpacingRule.SpacingType.None) || (par.LineSpacingRule == null))
                    par.LineSpacingRule = formatting.LineSpacing;
            }
        }

        #endregion IParagraphsFormater Members

        private void RefreshTextFromWordInTreeElem(int paragraphNr, Microsoft.Office.Interop.Word.Range range, ITreeElem<IDocumentElement> node)
        {
            _wordTextInTreeElementsManager.RefreshTextFromWordInTreeElem(paragraphNr, range, node);
        }

        #endregion Methods

        #region Initializing fields

        private void InitializeFields()
        {
            _wordTextInTreeElementsManager = new WordTextInTreeElementsManager();
        }

        #endregion Initializing fields
    }
}
