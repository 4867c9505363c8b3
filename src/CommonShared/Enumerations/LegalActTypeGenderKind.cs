namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rodzaj rodzaju aktu
    /// </summary>
    public enum LegalActTypeGenderKind
    {
        /// <summary>
        /// rodzaj żeński
        /// </summary>
        Female = 0,
        /// <summary>
        /// rodzaj męski
        /// </summary>
        Male = 1,
        /// <summary>
        /// rodzaj nieokreślony
        /// </summary>
        Indefinite = 2
    }
}
