/*
 * Holds the year range and column flags for one split table, plus the width calculator tied to it.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF.Header;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF
{
    public class SplitTableOptions
    {

        public SplitTableOptions()
        {
            // defaults should be true.
            this.ShowTotalExpenditaries = true;
            // The calculator keeps a reference to this object and reads its properties on each
            // call, so flags set after construction still change the widths.
            colCalculator = new ColWidthCalculatorWpfProj(this);
        }

        public bool ShowObligationLimitAtEnd { get; set; }

        public bool ShowObligationLimitAtBegining { get; set; }

        public int StartYear { get; set; }

        public int EndYear { get; set; }

        public bool ShowTotalExpenditaries { get; set; }

        public LegislatorPageSize PaperSize { get; set; }

        private ColWidthCalculatorWpfProj colCalculator;
        public ColWidthCalculatorWpfProj ColumnCalculator
        {
            get { return colCalculator; }
            set { colCalculator = value; }
        }

        public int ValueColumnCount
        {
            get
            {
                int result = 0;

                // Counts years inclusively: 2024 to 2026 gives 3, and an EndYear before StartYear
                // gives 0.
                for (int i = StartYear; i < this.EndYear + 1; i++)
                {
                    result++;
                }

                return result;
            }
        }
        

    }
}
