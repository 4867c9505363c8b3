/*
 * Supplies the attribute name "naglowek" and its value text, from either a BooleanValues member or
 * a plain bool.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class BinaryHeaderAttribute
        {
        public const string Name = "naglowek";

        public static string GetValue(BooleanValues valueName)
            {
            return valueName.GetDescription();
            }

        /// <summary>
        /// true gives the description of BooleanValues.True and false that of BooleanValues.False,
        /// the same text ToBooleanValueDescription returns.
        /// </summary>
        public static string GetValue(bool value)
            {
            if (value)
                {
                return BooleanValues.True.GetDescription();
                }

            return BooleanValues.False.GetDescription();
            }
        }
    }
