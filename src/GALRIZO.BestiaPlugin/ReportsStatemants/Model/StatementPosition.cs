/*
 * One statement line. It holds Division, Chapter and Paragraph codes, a set of decimal amounts,
 * links to its owning group and to classification unit items, and a parent-type marker.
 */
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public class StatementPosition
    {
        public string Division { get; set; }

        public string Chapter { get; set; }

        public string Paragraph { get; set; }

        public string Symbol { get; set; }

        public decimal W { get; set; }

        public decimal WW { get; set; }

        public decimal Z { get; set; }

        public decimal P4 { get; set; }

        public decimal P { get; set; }

        public decimal PL { get; set; }

        public decimal NA { get; set; }

        public decimal NZ { get; set; }

        public decimal DW { get; set; }

        public decimal DO { get; set; }

        public decimal DJ { get; set; }

        public decimal NO { get; set; }

        public decimal NP { get; set; }

        public StatementGroupRB StatementGroupRB { get; set; }

        public PositionParentType PositionParentType { get; set; }

        /// <summary>
        /// Paragraph followed directly by P4 with no separator, formatted by string.Format. For
        /// example, Paragraph "421" and P4 0 give "4210". When Paragraph is null or empty the
        /// result is an empty string, whatever P4 holds.
        /// </summary>
        public string ParagraphP4
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Paragraph))
                {
                    return string.Format("{0}{1}", this.Paragraph, this.P4);
                }
                return string.Empty;
            }
        }

        public decimal DP { get; set; }

        public ClassificationUnitItem ChapterUnit { get; set; }

        public ClassificationUnitItem ParagraphUnit { get; set; }

        public ClassificationUnitItem DivisionUnit { get; set; } 
    }
}
