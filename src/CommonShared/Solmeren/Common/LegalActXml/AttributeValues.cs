using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class AttributeValues {
        /// <summary>
        /// Konwertuje wartość logiczną na wartość BooleanValues używaną dla atrybutów typu boolean (TAK/NIE)
        /// </summary>
        public static BooleanValues ToBooleanValue(this bool b) {
            // Maps true to BooleanValues.True and false to BooleanValues.False.
            return !b 
                ? BooleanValues.False 
                : BooleanValues.True;
        }

        /// <summary>
        /// Konwertuje wartość logiczną na tekstową wartość używaną dla atrybutów typu boolean (TAK/NIE)
        /// </summary>
        public static string ToBooleanValueDescription(this bool b) {
            // Gives the same text as GetDescription on the matching BooleanValues member, so bool
            // and enum callers write identical attribute values.
            return b.ToBooleanValue().GetDescription();
        }
    }
}
