/*
 * Names the "glowny" attribute and converts a BooleanValues member to its attribute text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class MainAttribute {
        public const string Name = "glowny";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
