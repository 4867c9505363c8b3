/*
 * Produces XML table rows for the advanced expense statement: rows for one item model, shaped by
 * display unit settings, and rows for a summary model.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    public interface ITableRowsGeneratorExpenseAdvances
    {

        /// <summary>
        /// Get an Table Line for choose Position
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        System.Collections.Generic.List<System.Xml.Linq.XElement> GetTableRow(ExpenseAdvancedBaseItemModel model,  DisplayUnitTextViewModel displaySettings);

        /// <summary>
        /// Returns a list, so one summary can span several table rows.
        /// </summary>
        System.Collections.Generic.List<System.Xml.Linq.XElement> GetTableSummary(ExpenseAdvancedModelSummary model);

    }
}
