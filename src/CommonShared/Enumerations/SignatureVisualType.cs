using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Visual form of a signature block. Stamp is value 0, the default.
    /// </summary>
    public enum SignatureVisualType
    {
        /// <summary>
        /// Pieczątka
        /// </summary>
        [Description("Pieczątka")]
        Stamp = 0,

        /// <summary>
        /// Parafka
        /// </summary>
        [Description("Parafka")]
        Initials = 1,

        /// <summary>
        /// Uproszczony
        /// </summary>
        [Description("Uproszczony")]
        Simple = 2,

        /// <summary>
        /// Uproszczony jednolinia
        /// </summary>
        [Description("Uproszczony w jednej linii")]
        SimpleSingleLine = 3
    }
}
