/*
 * Supplies the attribute name "zablokowany" and turns a BooleanValues member into its value text
 * through the member's description.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class LockedAttribute
    {
        public const string Name = "zablokowany";

        public static string GetValue(BooleanValues valueName)
        {
            return valueName.GetDescription();
        }
    }
}
