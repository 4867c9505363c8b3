/*
 * Holds an enum value together with a display text that is chosen in Initialize, and ToString
 * returns that text.
 */
using System;
using CommonShared.Extensions;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Wartość wyliczenia z tekstem do wyświetlenia: opisem albo kategorią, według DisplayValueSource.
    /// </summary>
    public class EnumInfo<T> : IEnumInfo<T> where T : Enum
    {
        public T Value { get; private set; }

        public string DisplayValue { get; private set; }

        /// <summary>
        /// Until this is called, DisplayValue and ToString give null.
        /// </summary>
        public void Initialize(T value, DisplayValueSource displayValueSource)
        {
            Value = value;
            // Any source other than Category falls back to the description.
            DisplayValue = displayValueSource == DisplayValueSource.Category ? value.GetCategory() : value.GetDescription();
        }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
