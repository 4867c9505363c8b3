/*
 * Base for the enum formatters. GetFormat returns the instance itself for any requested type, so
 * one object acts as both provider and custom formatter.
 */
using System;

namespace LegislatorWord.Common.Enums
{
    public abstract class EnumFormatter : IFormatProvider, ICustomFormatter
    {
        public abstract string Format(string format, object arg, IFormatProvider formatProvider);

        public object GetFormat(Type formatType)
        {
            return this;
        }
    }
}
