/*
 * Extension methods that map a plain bool onto the BooleanValues enum, and from there onto that
 * member's description text, so callers holding a bool get attribute text in one call.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
    using GALRIZO.BestiaPlugin.Utils;

    public static class AttributeValues
        {
        public static BooleanValues ToBooleanValue(this bool b)
            {
            // false maps to BooleanValues.False; the only other value, true, maps to True.
            if (!b)
                {
                return BooleanValues.False;
                }

            return BooleanValues.True;
            }

        public static string ToBooleanValueDescription(this bool b)
            {   
            return b.ToBooleanValue().GetDescription();
            }
        }
    }
