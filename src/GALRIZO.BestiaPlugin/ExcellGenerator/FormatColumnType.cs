/*
 * Column formats with explicit gaps: General is 0, Decimal is 1, Decimal2Presicion is 4 and Money
 * is 5. Values 2 and 3 are unnamed.
 */
using System;

namespace GALRIZO.BestiaPlugin.ExcellGenerator
{
    public enum FormatColumnType
    {
        General,
        Decimal,
        Decimal2Presicion=4,
        Money=5,
    }
}
