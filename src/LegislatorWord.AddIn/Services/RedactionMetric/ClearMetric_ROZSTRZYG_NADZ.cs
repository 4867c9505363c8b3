/*
 * Deletes everything from the start of the document through the paragraph holding the content
 * control whose tag resolves to the document-type symbol, and records whether it deleted anything.
 */
using System.Linq;
using Microsoft.Office.Interop.Word;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.JALTAVEL;
using LegislatorWord.AddIn.Behaviour;
using Document = Microsoft.Office.Interop.Word.Document;

namespace LegislatorWord.AddIn.Services.RedactionMetric
{
    public class ClearMetric_ROZSTRZYG_NADZ : ClearMetricBase
    {
        private bool isCleared = false;

        public override bool IsSuccessCleared()
        {
            return isCleared;
        }


        /// <summary>
        /// Walks the content controls and returns the paragraph number of the first one whose tag
        /// resolves to "typ_dokumentu". Returns 0 when none matches.
        /// </summary>
        private static int FindDocumentTypeParagraphNr(Microsoft.Office.Interop.Word.Document document)
        {
            foreach (ContentControl cc in document.ContentControls)
            {
                if (cc.Tag != null)
                {
                    string documentTypeSymbol = Utils.GetAttributeSymbolByTag(cc.Tag, true);

                    if (documentTypeSymbol != null && documentTypeSymbol == "typ_dokumentu")
                    {
                        return Utils.GetParagraphNr(document, cc.Range.Paragraphs.First);
                    }
                }
            }
            return 0;
        }

        internal override void ClearMetricText(Microsoft.Office.Interop.Word.Document document, ILTreeView tree)
        {
            var paragraphNr = FindDocumentTypeParagraphNr(document);

            // Only a number above 1 deletes anything. A match in the first paragraph, or no match,
            // leaves the document as it was and sets isCleared to false.
            if (paragraphNr > 1)
            {
                var typeActParagraph = document.Paragraphs[paragraphNr];

                document.Range(1, typeActParagraph.Previous().Range.End);

                // The selection ends at the end of the type paragraph, so that paragraph goes too.
                // With the type in paragraph 4, paragraphs 1 to 4 are removed.
                document.Application.Selection.SetRange(0, typeActParagraph.Range.End);

                document.Application.Selection.Delete();

                this.isCleared = true;
                return;
            }

            this.isCleared = false;
            return;
        }


    }
}
