namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.ContentGenerator
{
    public class IndexModelRender
    {
        /// <summary>
        /// Numeration of the index
        /// </summary>
        public int IndexNumber { get; set; }

        /// <summary>
        /// Hash is important for the html to know what is the reference upsidedown index to table header
        /// </summary>
        public string IndexIdHash { get; set; }

        /// <summary>
        /// Superscript marker text shown on tables where the index is not linked.
        /// </summary>
        public string IndexUpper { get; set; }
        public string SymbolIndexUpper { get; set; }
    }
}
