namespace CommonShared.Enumerations
{
    /// <summary>
    /// Mode for parsing title
    /// </summary>
    public enum TitleParseMode
    {
        /// <summary>
        /// For legal acts
        /// </summary>
        Standard = 0,

        /// <summary>
        /// For protocols
        /// </summary>
        Protocol = 1
    }
}
