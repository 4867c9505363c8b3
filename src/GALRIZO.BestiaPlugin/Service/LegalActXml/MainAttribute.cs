/*
 * Supplies the XML attribute name "glowny" and turns a BooleanValues member into its value text
 * through the member's description.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class MainAttribute
        {
        public const string Name = "glowny";

        public static string GetValue(BooleanValues valueName)
            {
            return valueName.GetDescription();
            }
        }
    }
