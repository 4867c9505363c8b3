/*
 * Letter-spacing choices with Polish labels; values run from -1 to 3, so Condensed sits below
 * Normal.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum LetterSpacingType
    {
        /// <summary>
        /// Zagęszczone
        /// </summary>
        [Description("Zagęszczone")]
        Condensed = -1,

        [Description("Normalne")]
        Normal = 0,

        /// <summary>
        /// Expanded values 1–3 match the point counts in their labels.
        /// </summary>
        [Description("Rozstrzelone 1 pkt")]
        Expanded = 1,

        [Description("Rozstrzelone 2 pkt")]
        Expanded2 = 2,

        [Description("Rozstrzelone 3 pkt")]
        Expanded3 = 3
    }
}
