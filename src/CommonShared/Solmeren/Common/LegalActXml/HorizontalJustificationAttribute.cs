/*
 * Provides the long attribute name "wyrownanie-w-poziomie" and the short name "wyrownanie", and
 * maps HorizontalJustificationValues members to attribute text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut wyrównania w poziomie 'ŚRODKOWANIE/WYRÓWNANIE'
    /// </summary>
    public static class HorizontalJustificationAttribute {
        public const string Name = "wyrownanie-w-poziomie";
        /// <summary>
        /// Equals XElementName.TABELA_KOMORKA_WYROWN_POZIOM, the name used on table cells.
        /// </summary>
        public const string ShortName = "wyrownanie";

        public static string GetValue(HorizontalJustificationValues valueName) {
            return valueName.GetDescription();
        }
    }
}
