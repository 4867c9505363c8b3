using Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn.Services
{
    /// <summary>
    /// The layout of an act in redaction (editorial) mode: its first paragraph opens the page
    /// centred, the pages get the journal's margins and the metric lines their spacing.
    /// </summary>
    public class RedactionFormatingModeService
    {
        /// <summary>Number of metric lines at the top: type and number, issuing body, date.</summary>
        private const int MetricParagraphs = 3;

        public void SetFirstParagraphForRedactionMode(Microsoft.Office.Interop.Word.Document document)
        {
            Paragraph first = document.Paragraphs.First;
            first.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            first.FirstLineIndent = 0;
            first.LeftIndent = 0;
            first.SpaceBefore = 0;
        }

        public void SetPageMarginForRedaction(Microsoft.Office.Interop.Word.Document document)
        {
            Application app = document.Application;
            document.PageSetup.TopMargin = app.CentimetersToPoints(2.5f);
            document.PageSetup.BottomMargin = app.CentimetersToPoints(2.5f);
            document.PageSetup.LeftMargin = app.CentimetersToPoints(2.5f);
            document.PageSetup.RightMargin = app.CentimetersToPoints(2.5f);
        }

        public void SetSpacesForMetricsParagraphs(Microsoft.Office.Interop.Word.Document document)
        {
            for (int i = 1; i <= MetricParagraphs && i <= document.Paragraphs.Count; i++)
            {
                Paragraph paragraph = document.Paragraphs[i];
                paragraph.SpaceBefore = 0;
                paragraph.SpaceAfter = i == MetricParagraphs ? 12 : 0;
            }
        }
    }
}
