/*
 * Names the "historyczny" attribute and converts a BooleanValues member to its attribute text
 * through GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class HistoricAttribute {
        public const string Name = "historyczny";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
