using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Selects the header layout; values are explicit because they are stored.
    /// </summary>
    public enum LegalActHeaderType
    {
        [Description("Standardowy")]
        Standard = 0,

        [Description("Jak dla Decyzji")]
        AsDecision = 1,

        [Description("Jak dla Wyroków")]
        AsJudgment = 2,

        [Description("Jak dla Ustaw Sejmu RP")]
        AsLaw = 3,

        /// <summary>
        /// The header as plain text, without a layout (the default formatting page of the options, 062).
        /// </summary>
        [Description("Tekst bez układu")]
        RawText = 4,
    }
}
