using LegislatorWord.Document.UserControls.Views;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn.Services.RedactionMetric
{
    /// <summary>
    /// Puts the metric of the redaction settings (act type and number, issuing body, date) in
    /// place of the metric that stands at the top of a ruling or judgment.
    /// </summary>
    public class RedactionMetricReplacer
    {
        /// <summary>
        /// The act type picks the clearer that removes the old heading; only when it removed it is
        /// the new metric written at the start, centred and bold, one line to a paragraph.
        /// </summary>
        public void ChangeMetricForDocumentsWitHeaderAndEagel(Microsoft.Office.Interop.Word.Document document, ILTreeView tree, RedactionMetricModel model)
        {
            var clearer = MetricClearFactory.GetMetricClearer(model.GetActType());
            clearer.ClearMetricText(document, tree);
            if (!clearer.IsSuccessCleared())
                return;

            Range start = document.Range(0, 0);
            start.InsertBefore(model.GetMetricText() + "\r");
            Range metric = document.Range(0, start.End);
            metric.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            metric.Font.Bold = 1;
        }
    }
}
