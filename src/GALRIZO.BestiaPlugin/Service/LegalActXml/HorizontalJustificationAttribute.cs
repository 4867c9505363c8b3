/*
 * Supplies the long attribute name "wyrownanie-w-poziomie", a short form "wyrownanie", and the
 * value text of a HorizontalJustificationValues member, taken from its description.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
{
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class HorizontalJustificationAttribute
    {
        public const string Name = "wyrownanie-w-poziomie";

        public const string ShortName = "wyrownanie";

        public static string GetValue(HorizontalJustificationValues valueName)
        {
            return valueName.GetDescription();
        }
    }
}
