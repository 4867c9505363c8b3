namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Both prefixes use non-breaking spaces (U+00A0), so a rendered journal reference never wraps
    /// between its abbreviated words.
    /// </summary>
    internal static class OfficialJournalConst
    {
        /// <summary>
        ///     Prefiks używany we wszystkich dziennikach urzędowych
        /// </summary>
        public const string PREFIX = "Dz.\u00A0Urz.\u00A0Woj.\u00A0";

        /// <summary>
        ///     Prefiks używany we wszystkich dziennikach urzędowych z zapisem pełnym
        /// </summary>
        public const string PREFIX_LONG = "Dz.\u00A0Urz.\u00A0Woj.\u00A0";
    }
}
