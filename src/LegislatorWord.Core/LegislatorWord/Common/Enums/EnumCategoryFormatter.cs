/*
 * Custom formatter that renders an enum argument as its category text through GetCategory, any
 * other non-null argument through ToString, and null as an empty string.
 */
using CommonShared.Extensions;
using System;

namespace LegislatorWord.Common.Enums
{
    public sealed class EnumCategoryFormatter : EnumFormatter
    {
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is Enum)
                    return ((Enum)arg).GetCategory();
                return arg.ToString();
            }
            return string.Empty;
        }
    }
}
