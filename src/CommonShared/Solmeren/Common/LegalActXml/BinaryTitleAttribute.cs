/*
 * Names the "tytul" attribute and builds its value text from a BooleanValues member or a bool.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut tytułu 'tytul' (TAK/NIE)
    /// </summary>
    public static class BinaryTitleAttribute {
        public const string Name = "tytul";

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
