/*
 * Deletes the text before the first paragraph that names a fixed court, searching only the opening
 * paragraphs. Records whether the name was found.
 */
using LegislatorWord.Document.UserControls.Views;
using Microsoft.Office.Interop.Word;
using Document = Microsoft.Office.Interop.Word.Document;

namespace LegislatorWord.AddIn.Services.RedactionMetric
{
    public class ClearMetric_Wyrok : ClearMetricBase
    {
        private bool isCleared = false;
        /// <summary>
        /// Matched as a case-insensitive substring, so any paragraph that contains this phrase
        /// followed by a place name matches.
        /// </summary>
        private string legislativeBodyName = "Wojewódzki Sąd Administracyjny w";

        public override bool IsSuccessCleared()
        {
            return isCleared;
        }

        internal override void ClearMetricText(Microsoft.Office.Interop.Word.Document document, ILTreeView tree)
        {
            var legislativeBodyNameParagraph = GetParagrafByText(document, legislativeBodyName);



            // If the name is not found, the document stays untouched and failure is reported.
            if (legislativeBodyNameParagraph == null)
            {
                this.isCleared = false;
                return;
            }

            
            // A paragraph starting at 0 or 1 needs no deletion, yet the result still counts as
            // cleared because the name was found.
            if (legislativeBodyNameParagraph.Range.Start > 1)
            {
                // Ending at Start - 1 keeps the character just before the paragraph. With Start =
                // 120, characters 0 to 118 are deleted.
                document.Application.Selection.SetRange(0, legislativeBodyNameParagraph.Range.Start - 1);
                document.Application.Selection.Delete();
            }
            this.isCleared = true;

        }

        /// <summary>
        /// Returns the first paragraph whose lowercased text contains the lowercased search text,
        /// or null.
        /// </summary>
        private Paragraph GetParagrafByText(Microsoft.Office.Interop.Word.Document document, string text)
        {
            Paragraph foundParagraph = null;
            int i = 0;
            foreach (Paragraph paragraph in document.Paragraphs)
            {
                i++;
                if (paragraph.Range.Text.ToLower().Contains(text.ToLower()))
                {
                    foundParagraph = paragraph;
                    break;
                }
                
                System.Console.WriteLine(paragraph.ID);
                // Checked only after a miss: the 11th miss makes i equal 11 and ends the loop, so
                // at most 11 paragraphs are examined.
                if (i > 10)
                    break;

            }

            return foundParagraph;
        }
    }
}
