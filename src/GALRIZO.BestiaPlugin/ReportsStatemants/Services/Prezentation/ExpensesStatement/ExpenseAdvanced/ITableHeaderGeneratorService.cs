using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    /// <summary>
    /// Builds the header rows of the advanced expense table.
    /// </summary>
    public interface ITableHeaderGeneratorService
    {

        /// <summary>
        /// return legend collumn numbers header
        /// </summary>
        /// <returns></returns>
        XElement GetColumnNumbers();

        /// <summary>
        /// Returns several elements, so the header can span more than one row.
        /// </summary>
        XElement[] GetTableHeader();
    }
}
