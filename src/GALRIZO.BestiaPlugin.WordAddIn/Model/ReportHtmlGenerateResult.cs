namespace GALRIZO.BestiaPlugin.WordAddIn.Model
{
    /// <summary>
    /// A single report made for Word: its HTML and orientation, or that the user cancelled.
    /// </summary>
    public class ReportHtmlGenerateResult
    {
        public bool IsCanceledByUser { get; set; }

        public bool IsSuccess { get; set; }

        public string xmlHtml { get; set; }

        public bool IsLandscape { get; set; }
    }
}
