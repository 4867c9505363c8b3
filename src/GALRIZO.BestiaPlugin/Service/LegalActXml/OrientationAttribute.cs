/*
 * Supplies the XML attribute name "orientacja" and turns an OrientationValues member into its
 * value text through the member's description.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class OrientationAttribute
        {
        public const string Name = "orientacja";

        public static string GetValue(OrientationValues valueName)
            {
            return valueName.GetDescription();
            }
        }
    }
