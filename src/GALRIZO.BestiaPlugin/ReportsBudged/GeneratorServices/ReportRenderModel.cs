namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    using System.Collections.Generic;

    /// <summary>
    /// Base model for budged report gerenator
    /// </summary>
    public abstract class ReportRenderModel
    {
        public ReportRenderModel()
        {
            // Starts with an empty list so derived models can add elements without a null check.
            this.ReportElements = new List<ReportElementModel>();
        }

        public List<ReportElementModel> ReportElements { get; set; }
    }
}
