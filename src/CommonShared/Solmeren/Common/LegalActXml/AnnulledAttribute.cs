/*
 * Holds the XML attribute name "uchylony" and turns a BooleanValues member into its attribute text
 * through GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class AnnulledAttribute {
        public const string Name = "uchylony";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
