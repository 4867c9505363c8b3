/*
 * Supplies the attribute name "wyrownanie-w-pionie" and turns a VerticalJustificationValues member
 * into its value text through the member's description.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class VerticalJustificationAttribute
    {
        public const string Name = "wyrownanie-w-pionie";

        public static string GetValue(VerticalJustificationValues valueName)
        {
            return valueName.GetDescription();
        }
    }
}
