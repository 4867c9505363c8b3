using System;
using CommonShared.Extensions;

namespace Legislator.Extensions
{
    /// <summary>
    /// Base for formatters passed to string.Format. The same object is both the provider and the
    /// formatter.
    /// </summary>
    public abstract class EnumFormatter: IFormatProvider, ICustomFormatter
    {
        public abstract string Format(string format, object arg, IFormatProvider formatProvider);
        /// <summary>
        /// Metoda zwraca obiekt, który wykona dalsze sformatowanie danego ciągu
        /// </summary>
        public object GetFormat(Type formatType)
        {
            // Returns itself for every requested type, so every argument, not only enums, goes
            // through Format.
            return this;
        }
    }

    /// <summary>
    /// Formatter zwracający ciąg tekstowy, zwracający jako rezultat opis wartości Enuma
    /// </summary>
    public sealed class EnumDescriptionFormatter: EnumFormatter
    {
        /// <summary>
        /// The format string is ignored. An enum gives its description, any other value its
        /// ToString(), and null gives an empty string.
        /// </summary>
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is Enum)
                {
                    return ((Enum)arg).GetDescription();
                }
                return arg.ToString();
            }

            return String.Empty;
        }
    }
    /// <summary>
    /// Formatter zwracający Kategorię Enuma
    /// </summary>
    public sealed class EnumCategoryFormatter: EnumFormatter
    {
        /// <summary>
        /// Same rules as the description formatter, but an enum gives its category.
        /// </summary>
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is Enum)
                {
                    return ((Enum)arg).GetCategory();
                }
                return arg.ToString();
            }

            return String.Empty;
        }
    }
}
