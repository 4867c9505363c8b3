/*
 * Names the "naglowek" attribute and builds its value text from a BooleanValues member or a bool.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut nagłówka 'naglowek' (TAK/NIE)
    /// </summary>
    public static class BinaryHeaderAttribute {
        public const string Name = "naglowek";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }

        /// <summary>
        /// true and false become the descriptions of BooleanValues.True and False, so this overload
        /// and the enum overload always agree.
        /// </summary>
        public static string GetValue(bool value) {
            return value
                ? BooleanValues.True.GetDescription()
                : BooleanValues.False.GetDescription();
        }
    }
}
