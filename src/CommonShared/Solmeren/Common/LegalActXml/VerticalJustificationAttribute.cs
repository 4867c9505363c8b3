/*
 * Names the "wyrownanie-w-pionie" attribute and maps each VerticalJustificationValues member to
 * its attribute text through GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class VerticalJustificationAttribute {
        public const string Name = "wyrownanie-w-pionie";

        public static string GetValue(VerticalJustificationValues valueName) {
            return valueName.GetDescription();
        }
    }
}
