/*
 * Holds one unit's expense totals per report column and looks them up by report column number.
 * RecalculateRecordSummary fills every field by summing the matching field of each position's
 * ExpenseRecordSummary. GetColumnValue then reads the fields using the numbering
 * ExpenseColumnFactory uses, which is one above the field number.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    public class ExpenseUnitColumnSum : IVertiCalExpenseReportSumary
    {
        public decimal ColumnValue_4_GeneralValue { get; set; }
        public decimal ColumnValue_5_ExpenseCurrent { get; set; }
        public decimal ColumnValue_6 { get; set; }
        public decimal ColumnValue_7 { get; set; }
        public decimal ColumnValue_8 { get; set; }
        public decimal ColumnValue_9 { get; set; }
        public decimal ColumnValue_10 { get; set; }
        public decimal ColumnValue_11 { get; set; }
        public decimal ColumnValue_12 { get; set; }
        public decimal ColumnValue_13 { get; set; }
        public decimal ColumnValue_14_AssetsGeneral { get; set; }
        public decimal ColumnValue_15 { get; set; }
        public decimal ColumnValue_16 { get; set; }
        public decimal ColumnValue_17 { get; set; }
        public decimal ColumnValue_18 { get; set; }

        /// <summary>
        /// Enumerates positions once per column, fifteen times in all, so a lazy query is re-run
        /// each time. Empty input sets every field to 0, and each position needs a non-null
        /// ExpenseRecordSummary.
        /// </summary>
        public ExpenseUnitColumnSum RecalculateRecordSummary(IEnumerable<BudgedPosition> positions)
        {
            // Column 4 is summed from GeneralValue, while each of the other fields comes from the
            // per-position field with the same number.
            this.ColumnValue_4_GeneralValue = positions.Sum(a => a.ExpenseRecordSummary.GeneralValue);
            this.ColumnValue_5_ExpenseCurrent = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_5_WydatkiBiezace);
            this.ColumnValue_6 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_6_JST);
            this.ColumnValue_7 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_7_Wynagrodzenia);
            this.ColumnValue_8 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_8_Statutowe);
            this.ColumnValue_9 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_9_Dotacje);
            this.ColumnValue_10 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_10_Swiadczenia);
            this.ColumnValue_11 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_11_WydatkiNaProgramy);
            this.ColumnValue_12 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_12_Poreczenia);
            this.ColumnValue_13 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_13_ObslugaDlugu);
            this.ColumnValue_14_AssetsGeneral = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_14_Majatkowe);
            this.ColumnValue_15 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_15_Inwestycje);
            this.ColumnValue_16 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_16_InwestycjeNaProgramy);
            this.ColumnValue_17 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_17_AkcjeUdzialy);
            this.ColumnValue_18 = positions.Sum(a => a.ExpenseRecordSummary.ColumnValue_18_Wklady);
            // Returns this, so a caller can recalculate and read in one expression.
            return this;
        }

        /// <summary>
        /// Shortcuts to the three overall totals: general value (column 4), current expenses
        /// (column 5) and assets (column 14).
        /// </summary>
        public decimal GeneralValue => this.ColumnValue_4_GeneralValue;

        public decimal GeneralCurrent => this.ColumnValue_5_ExpenseCurrent;

        public decimal GeneralAssets => this.ColumnValue_14_AssetsGeneral;

        /// <summary>
        /// Report column n maps to field n−1. For example, GetColumnValue(9) returns ColumnValue_8
        /// and GetColumnValue(15) returns ColumnValue_14_AssetsGeneral. Accepted numbers are 5 to
        /// 19.
        /// </summary>
        public decimal GetColumnValue(int columnNumber)
        {
            switch (columnNumber)
            {
                case 5:
                    return this.ColumnValue_4_GeneralValue;

                case 6:
                    return this.ColumnValue_5_ExpenseCurrent;

                case 7:
                    return this.ColumnValue_6;

                case 8:
                    return this.ColumnValue_7;

                case 9:
                    return this.ColumnValue_8;

                case 10:
                    return this.ColumnValue_9;

                case 11:
                    return this.ColumnValue_10;

                case 12:
                    return this.ColumnValue_11;

                case 13:
                    return this.ColumnValue_12;

                case 14:
                    return this.ColumnValue_13;

                case 15:
                    return this.ColumnValue_14_AssetsGeneral;

                case 16:
                    return this.ColumnValue_15;

                case 17:
                    return this.ColumnValue_16;

                case 18:
                    return this.ColumnValue_17;

                case 19:
                    return this.ColumnValue_18;

                // Any number below 5 or above 19 throws a general Exception.
                default:
                    throw new Exception("Nie ma takiego numeru kolumny");
            }
        }
    }
}
