/*
 * Lists budget element kinds, with None as the zero default; each member carries a
 * CategoryAttribute string that can be read back through reflection.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage
{
    public enum ElementType
    {
        [Category("")]
        None = 0,

        [Category("51e7f642-f9d8-42a8-b954-9802f3eda7de")]
        Income = 1,

        [Category("681b293f-7716-4949-a463-8efa34dcf2d4")]
        Expenses = 2,

        [Category("9cfa4cec-a51b-4ab2-8e54-a9c0704cfe69")]
        Revenues = 3,

        [Category("45e19fdd-165e-45e1-b957-a68502060efe")]
        Expenditures = 4
    }
}
