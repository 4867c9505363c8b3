/*
 * Supplies the attribute name "obramowanie-prawe" for a cell's right border and turns a
 * BooleanValues member into its value text.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class TableCellBorderRightAttribute
        {
        public const string Name = "obramowanie-prawe";

        public static string GetValue(BooleanValues valueName)
            {
            return valueName.GetDescription();
            }
        }
    }
