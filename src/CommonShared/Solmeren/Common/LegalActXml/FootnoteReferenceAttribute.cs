/*
 * Names the "odsylacz" attribute and converts a BooleanValues member to its attribute text through
 * GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class FootnoteReferenceAttribute {
        public const string Name = "odsylacz";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
