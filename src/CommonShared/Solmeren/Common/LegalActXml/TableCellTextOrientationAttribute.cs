/*
 * Names the cell's "kierunek-tekstu" attribute and maps each TextOrientationValues member to its
 * attribute text through GetDescription.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class TableCellTextOrientationAttribute {
        public const string Name = "kierunek-tekstu";

        public static string GetValue(TextOrientationValues valueName) {
            return valueName.GetDescription();
        }
    }
}
