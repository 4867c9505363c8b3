/*
 * Holds only the "nie-renderuj-numerow-jednostek" attribute name, and the private constructor
 * blocks creating instances.
 */
namespace Solmeren.Common.LegalActXml {
    public class DoNotRenderNumbersOfUnitsAttribute {
        public const string Name = "nie-renderuj-numerow-jednostek";

        private DoNotRenderNumbersOfUnitsAttribute() {
        }
    }
}
