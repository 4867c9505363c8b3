/*
 * Names the "hiperlacze" attribute and produces its value text from either a BooleanValues member
 * or a plain bool.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class BinaryAsLinkAttribute {
        public const string Name = "hiperlacze";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }

        /// <summary>
        /// A bool is mapped to BooleanValues.True or False, so both overloads give identical text
        /// for the same logical value.
        /// </summary>
        public static string GetValue(bool value) {
            return value
                ? BooleanValues.True.GetDescription()
                : BooleanValues.False.GetDescription();
        }
    }
}
