using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Zero, the default, selects Arabic numerals.
    /// </summary>
    public enum NumberVisualType
    {
        /// <summary>
        /// Cyfry arabskie
        /// </summary>
        [Description("Cyfry arabskie")]
        Arabic = 0,
        /// <summary>
        /// Cyfry rzymskie
        /// </summary>
        [Description("Cyfry rzymskie")]
        Roman = 1
    }
}
