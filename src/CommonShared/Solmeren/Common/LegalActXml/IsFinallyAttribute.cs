/*
 * Names the "finalny" attribute and converts a BooleanValues member to its attribute text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class IsFinallyAttribute {
        public const string Name = "finalny";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
