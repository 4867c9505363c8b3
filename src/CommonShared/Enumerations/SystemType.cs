namespace CommonShared.Enumerations
{
    /// <summary>
    /// Source system of a record. Zero, the default, means the system was not recognised.
    /// </summary>
    public enum SystemType
    {
        /// <summary>
        /// System nieokreślony
        /// </summary>
        Unrecognized = 0,
        
        /// <summary>
        /// System Enadzór
        /// </summary>
        Enadzor = 1,

        /// <summary>
        /// System Sollalor
        /// </summary>
        Sollalor = 2,

        /// <summary>
        /// System eDziennika
        /// </summary>
        eDziennik = 3,

        /// <summary>
        /// System eRedakcji
        /// </summary>
        eRedakcja = 4,

        /// <summary>
        /// System eDziennika - Import archiwum
        /// </summary>
        eDziennikImportArchiwum = 5
    }
}
