/*
 * Computes column widths for one split forecast table on a fixed page width of 1122. The text
 * column takes 220, and the remaining 902 is divided evenly among the split's value columns. The
 * description area is further cut into indented left and right cells for nested levels. The
 * calculator keeps a reference to its split model and reads ValueColumnCount each time a width is
 * asked for, so widths follow any later change to that model's years or flags.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable
{
    public class ColWidthCalculatorForecastWpf
    {
        readonly WpfForecastSplitTableModel splitOptions;
        const int ColumnLPMinWidth = 45;
        const int TextColumnMinWidth = 220;
        const int PageWidthA4 = 764;
        const double PageWidthA3 = 1122;

        public const int LevelIndent = 20;
        double pageWidt;

        public ColWidthCalculatorForecastWpf(WpfForecastSplitTableModel splitOptions)
        {
            this.splitOptions = splitOptions;
            // The width is set to the A3 value in the constructor and is not changed anywhere in
            // this class.
            pageWidt = PageWidthA3;
        }

        public double GetWidthTextColumn => TextColumnMinWidth;

        /// <summary>
        /// With the values above, 1122 - 220 = 902 is shared by all value columns.
        /// </summary>
        public double WidthForAllValueColumn => (pageWidt - GetWidthTextColumn);

        public double Level1Description
        {
            get
            {
                return GetWidthTextColumn;
            }
        }

        /// <summary>
        /// This is the description width left after the 45-wide symbol column: 220 - 45 = 175.
        /// </summary>
        public double Level2dDescriptionColumn => GetWidthTextColumn - ColumnLPMinWidth;

        public double GetSingleValueWidth
        {
            get
            {
                // Division by the live column count. For example, 902 / 8 = 112.75. Counts that
                // are not positive give no usable width.
                return WidthForAllValueColumn / splitOptions.ValueColumnCount;
            }
        }

        /// <summary>
        /// For a third-level row, the left cell is a 20 indent and the right cell is 175 - 20 =
        /// 155.
        /// </summary>
        public WpfDescriptionColumnWidth Level3SDescription()
        {
            return new WpfDescriptionColumnWidth
            {
                LeftCell = LevelIndent,
                RightCell = Level2dDescriptionColumn - LevelIndent
            };
        }

        /// <summary>
        /// For a fourth-level row, the indent doubles: the left cell is 40 and the right cell is
        /// 175 - 40 = 135.
        /// </summary>
        public WpfDescriptionColumnWidth Level4Description()
        {
            var result = new WpfDescriptionColumnWidth();
            double right = LevelIndent * 2;
            result.LeftCell = right;
            result.RightCell = Level2dDescriptionColumn - right;
            return result;
        }

        public WpfDescriptionWordColumnWidth GetWordTableDescriptionColumnWidth()
        {
            var result = new WpfDescriptionWordColumnWidth();
            result.Cel1 = GetSybolWidth();
            result.Cel2 = LevelIndent;
            result.Cel3 = LevelIndent;
            // Cel4 takes whatever remains of the text column so the four cells always sum to 220:
            // 220 - 45 - 20 - 20 = 135.
            result.Cel4 = GetWidthTextColumn - result.Cel1 - result.Cel2 - result.Cel3;
            result.ValueColumnWidt = GetSingleValueWidth;
            return result;
        }

        internal double GetSybolWidth()
        {
            return ColumnLPMinWidth;
        }
    }

    public class WpfDescriptionColumnWidth
    {
        public double LeftCell { get; set; }

        public double RightCell { get; set; }
    }

    public class WpfDescriptionWordColumnWidth
    {
        public double Cel1 { get; set; }
        public double Cel2 { get; set; }
        public double Cel3 { get; set; }
        public double Cel4 { get; set; }
        public double ValueColumnWidt { get; set; }


    }
}
