/*
 * Names the "podzial-akapitu" attribute and builds its value text from a BooleanValues member or a
 * bool.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut podziału akapitu 'podzial-akapitu' (TAK/NIE)
    /// </summary>
    public static class ParagraphBreakAttribute {
        public const string Name = "podzial-akapitu";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }

        /// <summary>
        /// true and false take the descriptions of BooleanValues.True and False, so this overload
        /// matches the enum overload.
        /// </summary>
        public static string GetValue(bool value) {
            return value
                ? BooleanValues.True.GetDescription()
                : BooleanValues.False.GetDescription();
        }
    }
}
