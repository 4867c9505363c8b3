namespace GALRIZO.BestiaPlugin.Service.IncomeReports
{
    /// <summary>
    /// Sums for one row of the income summary; ShowChapterColumn is carried along to the rendering
    /// step.
    /// </summary>
    public class IncomeSummaryArgs
{
        /// <summary>
        /// Wartość jest w tysiącach
        /// </summary>
        public decimal ValueGeneral { get; set; }

        /// <summary>
        /// Wartość jest w tysiącach
        /// </summary>
        public decimal ValueInGroup { get; set; }

        public IncomeSummaryRowType RowType { get; set; }

        /// <summary>
        /// The row label is the description of RowType.
        /// </summary>
        public string RowDescription
        {
            get
            {
                return RowType.GetDescription();
            }
        }

        public bool ShowChapterColumn { get; set; }
}
}
