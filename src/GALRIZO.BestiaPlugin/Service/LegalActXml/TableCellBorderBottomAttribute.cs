/*
 * Supplies the attribute name "obramowanie-dolne" for a cell's bottom border and turns a
 * BooleanValues member into its value text.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class TableCellBorderBottomAttribute
        {
        public const string Name = "obramowanie-dolne";

        public static string GetValue(BooleanValues valueName)
            {
            return valueName.GetDescription();
            }
        }
    }
