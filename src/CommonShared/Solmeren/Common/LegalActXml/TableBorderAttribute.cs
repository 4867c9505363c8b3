/*
 * Names the "obramowanie" table attribute and converts a BooleanValues member to its attribute
 * text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class TableBorderAttribute {

        public const string Name = "obramowanie";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
