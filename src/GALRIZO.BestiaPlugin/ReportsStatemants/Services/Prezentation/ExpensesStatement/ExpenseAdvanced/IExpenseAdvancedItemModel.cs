/*
 * Row model for the advanced expense statement: division, chapter and paragraph codes, a text
 * accessor, named value cells for columns 5 to 18, and a list of row values.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    public interface IExpenseAdvancedItemModel
    {

        string Division { get; set; }

        string Chapter { get; set; }
        string Paragraph { get; set; }

        string GetText();
        ExpRowVal ColumnValue5 { get; set; }
        ExpRowVal ColumnValue6 { get; set; }
        ExpRowVal ColumnValue7 { get; set; }
        ExpRowVal ColumnValue8 { get; set; }
        ExpRowVal ColumnValue9 { get; set; }
        ExpRowVal ColumnValue10 { get; set; }
        ExpRowVal ColumnValue11 { get; set; }
        ExpRowVal ColumnValue12 { get; set; }
        ExpRowVal ColumnValue13 { get; set; }
        ExpRowVal ColumnValue14 { get; set; }
        ExpRowVal ColumnValue15 { get; set; }
        ExpRowVal ColumnValue16 { get; set; }
        ExpRowVal ColumnValue17 { get; set; }

        ExpRowVal ColumnValue18 { get; set; }

        /// <summary>
        /// RowValues sits beside the named ColumnValue properties, and nothing here ties the two
        /// together; implementations decide whether they stay in step.
        /// </summary>
        List<ExpRowVal> RowValues { get; set; }
    }


}
