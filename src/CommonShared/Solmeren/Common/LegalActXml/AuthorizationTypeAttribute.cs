/*
 * Supplies the attribute name "rodzaj-upowaznienia" and maps each AuthorizationTypeValues member
 * to its attribute text through the enum's GetDescription extension.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class AuthorizationTypeAttribute {
        public const string Name = "rodzaj-upowaznienia";

        public static string GetValue(AuthorizationTypeValues valueName) {
            return valueName.GetDescription();
        }
    }
}
