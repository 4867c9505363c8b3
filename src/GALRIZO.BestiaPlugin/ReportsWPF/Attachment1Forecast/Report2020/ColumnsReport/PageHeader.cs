/*
 * Splits the 2020 column report into ten pages. Through PageSymbols, each member lists the
 * position symbols shown as columns on that page. Most Description texts name the first and last
 * of those symbols. Only Page1 and Page2 also carry PageWidth column widths.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport
{
    public enum PageHeader
    {
        /// <summary>
        /// Twelve widths for eleven symbols, so the width list is one entry longer than the symbol
        /// list. The widths add up to 750.
        /// </summary>
        [Description("Od 1 do 1.2.2")]
        [PageSymbols(new[] { "1", "1.1", "1.1.1", "1.1.2", "1.1.3", "1.1.4", "1.1.5", "1.1.5.1", "1.2", "1.2.1", "1.2.2" })]
        [PageWidth(new double[] { 54, 68.25, 66, 66.75, 54.75, 66.75, 66, 63, 63.75, 63, 54.75, 63 })]
        Page1,

        /// <summary>
        /// Again twelve widths for eleven symbols; this time the sum is 750.75.
        /// </summary>
        [Description("Od 2 do 2.2.1.1")]
        [PageSymbols(new[] { "2", "2.1", "2.1.1", "2.1.2", "2.1.2.1", "2.1.3", "2.1.3.1", "2.1.3.2", "2.2", "2.2.1", "2.2.1.1" })]
        [PageWidth(new double[] { 63, 63, 63, 63, 48, 59.25, 56.25, 67.5, 61.5, 69.75, 67.5, 69 })]
        Page2,

        /// <summary>
        /// From this page on, no PageWidth attribute is given.
        /// </summary>
        [Description("Od 3 do 4.3.1")]
        [PageSymbols(new[] { "3", "3.1", "4", "4.1", "4.1.1", "4.2", "4.2.1", "4.3", "4.3.1" })]
        Page3,

        [Description("Od 4.4 do 5.1.1.2")]
        [PageSymbols(new[] { "4.4", "4.4.1", "4.5", "4.5.1", "5", "5.1", "5.1.1", "5.1.1.1", "5.1.1.2" })]
        Page4,

        [Description("Od 5.1.1.3 do 7.2")]
        [PageSymbols(new[] { "5.1.1.3", "5.1.1.3.1", "5.1.1.3.2", "5.1.1.3.3", "5.2", "6", "6.1", "7.1", "7.2" })]
        Page5,

        /// <summary>
        /// "8.2_v2020" is a symbol in its own right, listed next to "8.2" on the same page.
        /// </summary>
        [Description("Od 8.1 do 8.4.1")]
        [PageSymbols(new[] { "8.1", "8.2", "8.2_v2020", "8.3", "8.3.1", "8.4", "8.4.1" })]
        Page6,

        [Description("Od 9.1 do 9.3.1.1")]
        [PageSymbols(new[] { "9.1", "9.1.1", "9.1.1.1", "9.2", "9.2.1", "9.2.1.1", "9.3", "9.3.1", "9.3.1.1" })]
        Page7,

        [Description("Od 9.4 do 10.5")]
        [PageSymbols(new[] { "9.4", "9.4.1", "9.4.1.1", "10.1", "10.1.1", "10.1.2", "10.2", "10.3", "10.4", "10.5" })]
        Page8,

        [Description("Od 10.6 do 10.9")]
        [PageSymbols(new[] { "10.6", "10.7", "10.7.1", "10.7.2", "10.7.2.1", "10.7.2.1.1", "10.7.3", "10.8", "10.9" })]
        Page9,

        [Description("Od 11.1 do 11.2")]
        [PageSymbols(new[] { "11.1", "11.1.1", "11.2", "12.1", "12.2", "12.3" })]
        Page10
    }
}
