using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Where the number is placed relative to the unit text.
    /// </summary>
    public enum NumberPosition
    {
        /// <summary>
        /// Pozioma lista numeracji
        /// </summary>
        [Description("Z lewej")]
        Left = 1,

        /// <summary>
        /// Pionowa lista numeracji
        /// </summary>
        [Description("Nad tekstem")]
        Top = 2,
        /// <summary>
        /// Number on the left, inside the text margins (used by the zipx formatting defaults).
        /// </summary>
        [Description("Z lewej wewnątrz marginesów")]
        LeftInsideMargins = 3
    }
}
