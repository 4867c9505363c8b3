/*
 * Base for routines, one per act type, that delete the leading metric text from a Word document.
 * Call ClearMetricText before reading IsSuccessCleared.
 */
using LegislatorWord.Document.UserControls.Views;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn.Services.RedactionMetric
{
    public abstract class ClearMetricBase
    {
        public abstract bool IsSuccessCleared();

        internal abstract void ClearMetricText(Microsoft.Office.Interop.Word.Document document, ILTreeView tree);
    }
}
