/*
 * Supplies the XML attribute name "uchylony" and turns a BooleanValues member into its attribute
 * text by taking the member's description.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class AnnulledAttribute
        {
        public const string Name = "uchylony";

        public static string GetValue(BooleanValues valueName)
            {
            return valueName.GetDescription();
            }
        }
    }
