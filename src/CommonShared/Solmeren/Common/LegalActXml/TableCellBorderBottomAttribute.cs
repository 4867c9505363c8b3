/*
 * Names the cell's "obramowanie-dolne" attribute and builds its value text from a BooleanValues
 * member or a bool.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class TableCellBorderBottomAttribute {
        public const string Name = "obramowanie-dolne";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }

        /// <summary>
        /// true and false take the descriptions of BooleanValues.True and False.
        /// </summary>
        public static string GetValue(bool value) {
            return value
                ? BooleanValues.True.GetDescription()
                : BooleanValues.False.GetDescription();
        }
    }
}
