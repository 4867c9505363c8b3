namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rozmiar meta-plik-u
    /// </summary>
    public enum MetaFileSize
    {
        /// <summary>
        /// Cały plik
        /// </summary>
        Full = 5000,
        /// <summary>
        /// Sredni rozmiar
        /// </summary>
        Medium = 200,
        /// <summary>
        /// Krtótki rozmiar
        /// </summary>
        Short = 50,
        /// <summary>
        /// Plik bez meta-pliku
        /// </summary>
        None = 0,
        /// <summary>
        /// Pobieranie tylko dekretacji
        /// </summary>
        OnlyDecision = 5001
    }
}
