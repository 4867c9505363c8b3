/*
 * Holds the vertical-merge attribute name "scal-pionowo" together with the start marker and the
 * continue marker, and builds the yes/no value text.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public static class MergeVerticalAttribute {
        public const string Name = "scal-pionowo";
        /// <summary>
        /// Restart and Continue hold the same strings as
        /// XElementName.TABELA_KOMORKA_SCAL_W_PIONIE_START and TABELA_KOMORKA_SCALONA_W_PIONE.
        /// </summary>
        public const string Restart = "scal-pionowo-start";
        public const string Continue = "scalona-pionowo";

        public static string GetValue(BooleanValues valueName) {
            return valueName.GetDescription();
        }

        public static string GetValue(bool value) {
            return value
                ? BooleanValues.True.GetDescription()
                : BooleanValues.False.GetDescription();
        }
    }
}
