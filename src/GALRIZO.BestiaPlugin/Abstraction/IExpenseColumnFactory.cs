/*
 * Builds the ruled expense column for a given column number and budget position.
 */
using GALRIZO.BestiaPlugin.Model.ExpenseModel;

namespace GALRIZO.BestiaPlugin.Abstraction
{
    public interface IExpenseColumnFactory
    {
        ExpenseColumnRuled GetRuledColumn(int columnNumber, IBudgedPositonBase position);
    }
}
