/*
 * Names the "orientacja" attribute and converts page orientation options to text using
 * GetElementName rather than GetDescription.
 */
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class OrientationAttribute {
        public const string Name = "orientacja";

        public static string GetValue(PageOrientationOptions valueName) {
            return valueName.GetElementName();
        }
    }
}
