/*
 * Base for report columns: each subclass supplies its amount through GetValue, and Name is a free
 * label.
 */
using GALRIZO.BestiaPlugin.Abstraction;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    public abstract class ExpenseColumnBase
    {

        public string Name { get; set; }


        public abstract decimal GetValue();
    }



}
