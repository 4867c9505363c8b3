/*
 * Names the "w-tabeli" attribute and converts a BooleanValues member to its attribute text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class InTableAttribute {
        public const string Name = "w-tabeli";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }
    }
}
