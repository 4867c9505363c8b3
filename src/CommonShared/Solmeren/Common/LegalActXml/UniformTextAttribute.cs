/*
 * Names the "tekst-jednolity" attribute and converts a BooleanValues member to its attribute text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class UniformTextAttribute {
        public const string Name = "tekst-jednolity";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
