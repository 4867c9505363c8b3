/*
 * Names the "typ" attribute, which IslandAttribute also uses, and converts either a link type or a
 * footnote content type to text through GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class TypeAttribute {
        public const string Name = "typ";

        public static string GetValue(LinkTypeValues valueName) {
            return valueName.GetDescription();
        }

        public static string GetValue(FootnoteContentType valueName) {
            return valueName.GetDescription();
        }
    }
}
