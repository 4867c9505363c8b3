/*
 * Works like the category formatter, but an enum argument is rendered through GetDescription. The
 * format string and provider are ignored, and null gives an empty string.
 */
using System;
using CommonShared.Extensions;

namespace LegislatorWord.Common.Enums
{
    public sealed class EnumDescriptionFormatter : EnumFormatter
    {
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is Enum)
                    return ((Enum)arg).GetDescription();
                return arg.ToString();
            }
            return string.Empty;
        }
    }
}
