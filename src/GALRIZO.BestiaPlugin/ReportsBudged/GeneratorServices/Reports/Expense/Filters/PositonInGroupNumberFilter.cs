/*
 * Filters budget positions by whether they have a positive amount in one expense column of their
 * ExpenseRecordSummary. Each column number from 7 to 18 maps to one summary field whose own number
 * is one lower: 7 tests ColumnValue_6_JST, and 18 tests ColumnValue_17_AkcjeUdzialy.
 */
using GALRIZO.BestiaPlugin.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters
{
    public class PositonInGroupNumberFilter : IPositonInGroupNumberFilter
    {
        /// <summary>
        /// Only strictly positive amounts count, so a zero or negative value excludes the position.
        /// Any column number outside 7 to 18 throws.
        /// </summary>
        public bool FilterPositionInGroupNumber(BudgedPosition position, int columnNumber)
        {
            switch (columnNumber)
            {
                case 7:
                    return position.ExpenseRecordSummary.ColumnValue_6_JST > 0M;
                case 8:
                    return position.ExpenseRecordSummary.ColumnValue_7_Wynagrodzenia > 0M;
                case 9:
                    return position.ExpenseRecordSummary.ColumnValue_8_Statutowe > 0M;
                case 10:
                    return position.ExpenseRecordSummary.ColumnValue_9_Dotacje > 0M;
                case 11:
                    return position.ExpenseRecordSummary.ColumnValue_10_Swiadczenia > 0M;
                case 12:
                    return position.ExpenseRecordSummary.ColumnValue_11_WydatkiNaProgramy > 0M;
                case 13:
                    return position.ExpenseRecordSummary.ColumnValue_12_Poreczenia > 0M;
                case 14:
                    return position.ExpenseRecordSummary.ColumnValue_13_ObslugaDlugu > 0M;
                case 15:
                    return position.ExpenseRecordSummary.ColumnValue_14_Majatkowe > 0M;
                case 16:
                    return position.ExpenseRecordSummary.ColumnValue_15_Inwestycje > 0M;
                case 17:
                    return position.ExpenseRecordSummary.ColumnValue_16_InwestycjeNaProgramy > 0M;
                case 18:
                    return position.ExpenseRecordSummary.ColumnValue_17_AkcjeUdzialy > 0M;
                default:
                    throw new Exception("Nie ma takiego numeru grupy");
            }
            
        }

        /// <summary>
        /// ToList forces the filter to run inside this call, so an unknown column number throws
        /// here, but only if there is at least one position, since an empty input never reaches the
        /// switch. Matches are ordered by ParagraphOrGroup.
        /// </summary>
        public IEnumerable<BudgedPosition> GetPositionInGroup(IEnumerable<BudgedPosition> positions, int columnNumber)
        {
            return positions.Where(a => FilterPositionInGroupNumber(a, columnNumber)).OrderBy(a => a.ParagraphOrGroup).ToList();
        }
    }
}
