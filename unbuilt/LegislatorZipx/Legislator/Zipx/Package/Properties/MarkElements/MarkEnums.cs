namespace Legislator.Zipx.Package.Properties.MarkElements
{
    /// <summary>
    /// Rodzaje tytułów dokumentu
    /// </summary>
    public enum MarkTitleType
    {
        /// <summary>
        /// Tytuł uzupełniony automatycznie
        /// </summary>
        Auto,

        /// <summary>
        /// Tytuł uzupełniony przez redaktorów dziennika
        /// </summary>
        JournalEditors
    }

    /// <summary>
    /// Źródło danych dokumentów
    /// </summary>
    public enum LegalActSource
    {
        /// <summary>
        /// Baza aktów Wewnętrznej Bazy Danych Prawnych i Orzecznictwa
        /// </summary>
        SOLLALOR,

        /// <summary>
        /// System Informacji Prawnej
        /// </summary>
        BELTETO
    }

    /// <summary>
    /// Status dokumentu, globalny po wszystkich wersjach
    /// </summary>
    public enum LegalActGlobalStatus
    {
        /// <summary>
        /// Akt z informacją prawną
        /// </summary>
        Reference,

        /// <summary>
        /// Akt zalecany do publikacji
        /// </summary>
        Recommended,

        /// <summary>
        /// Akt wycofany
        /// </summary>
        Withdrawn,

        /// <summary>
        /// Brak statusu
        /// </summary>
        None
    }

    /// <summary>
    /// Kind of act number, deciding the label shown before it.
    /// </summary>
    public enum MarkNumberType
    {
        /// <summary>
        /// Zwykły, domyślny numer
        /// </summary>
        Default,

        /// <summary>
        /// Z opisem Znak sprawy
        /// </summary>
        CaseMark,

        /// <summary>
        /// Z opisem Sygnatura akt
        /// </summary>
        FilesSignature,

        /// <summary>
        /// Z opisem Numer tezy
        /// </summary>
        Thesis
    }

    public enum MarkStatusType
    {
        Created,

        InForce,

        PendingForPublishing,

        PendingEntryIntoForce,

        Archival
    }
}
