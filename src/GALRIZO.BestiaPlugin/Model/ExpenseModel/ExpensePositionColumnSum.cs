/*
 * Holds one expense position's column amounts for the vertical expense report summary. Columns 5,
 * 6 and 14 are recomputed from the settable columns on every read. The three General properties
 * expose plan, current and asset totals.
 */
using GALRIZO.BestiaPlugin.Abstraction;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    /// <summary>
    /// Per-position column values. Columns 5, 6 and 14 are derived and cannot be set.
    /// </summary>
    public class ExpensePositionColumnSum : IVertiCalExpenseReportSumary
    {

  
        public decimal ColumnValue_4_Plan { get; set; }
        /// <summary>
        /// Column 5 is built from 6, 9, 10, 11, 12 and 13. For example, 7=100, 8=20 and 9=5 give
        /// 6=120 and 5=125.
        /// </summary>
        public decimal ColumnValue_5_WydatkiBiezace { get => ColumnValue_6_JST + ColumnValue_9_Dotacje + ColumnValue_10_Swiadczenia + ColumnValue_11_WydatkiNaProgramy + ColumnValue_12_Poreczenia + ColumnValue_13_ObslugaDlugu; }
        /// <summary>
        /// Column 6 is the sum of columns 7 and 8, and it feeds column 5.
        /// </summary>
        public decimal ColumnValue_6_JST { get => ColumnValue_7_Wynagrodzenia + ColumnValue_8_Statutowe; }
        public decimal ColumnValue_7_Wynagrodzenia { get; set; }
        public decimal ColumnValue_8_Statutowe { get; set; }
        public decimal ColumnValue_9_Dotacje { get; set; }
        public decimal ColumnValue_10_Swiadczenia { get; set; }
        public decimal ColumnValue_11_WydatkiNaProgramy { get; set; }
        public decimal ColumnValue_12_Poreczenia { get; set; }
        public decimal ColumnValue_13_ObslugaDlugu { get; set; }
        /// <summary>
        /// Column 14 is 15+17+18. Column 16 is not part of it.
        /// </summary>
        public decimal ColumnValue_14_Majatkowe { get => ColumnValue_15_Inwestycje + ColumnValue_17_AkcjeUdzialy + ColumnValue_18_Wklady; }
        public decimal ColumnValue_15_Inwestycje { get; set; }
        /// <summary>
        /// Column 16 is stored but is not counted in any General total.
        /// </summary>
        public decimal ColumnValue_16_InwestycjeNaProgramy { get; set; }
        public decimal ColumnValue_17_AkcjeUdzialy { get; set; }
        public decimal ColumnValue_18_Wklady { get; set; }
        /// <summary>
        /// GeneralValue returns plan column 4 as is, not a sum of spending columns.
        /// </summary>
        public decimal GeneralValue => ColumnValue_4_Plan;

        /// <summary>
        /// For example, 7=100 and 12=30 give 6=100 and a current total of 130.
        /// </summary>
        public decimal GeneralCurrent => this.ColumnValue_5_WydatkiBiezace;

        /// <summary>
        /// For example, 15=50, 16=40 and 18=10 give an asset total of 60.
        /// </summary>
        public decimal GeneralAssets => this.ColumnValue_14_Majatkowe;
    }
}
