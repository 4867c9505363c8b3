/*
 * Names the "w-dokumencie" attribute and converts a BooleanValues member to its attribute text
 * through GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class GenerateJustificationWithMainDocumentAttribute {
        public const string Name = "w-dokumencie";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
