/*
 * Shares the attribute name "typ" with TypeAttribute and adds the "w-tresci" value. Its overloads
 * produce text from an IslandTypeValues member, a BooleanValues member or a bool.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class IslandAttribute {
        public const string Name = "typ";
        public const string Inline = "w-tresci";

        public static string GetValue(IslandTypeValues valueName) {
            return valueName.GetDescription();
        }

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }

        /// <summary>
        /// true and false take the descriptions of BooleanValues.True and False.
        /// </summary>
        public static string GetValue(bool flag) {
            return flag
                ? BooleanValues.True.GetDescription()
                : BooleanValues.False.GetDescription();
        }
    }
}
