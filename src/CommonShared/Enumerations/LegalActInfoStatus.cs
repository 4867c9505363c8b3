/*
 * Lookup outcomes for a legal act, each explained by its Polish Description; values are implicit,
 * from Valid at 0 through VersionNotExists at 3.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum LegalActInfoStatus
    {
        [Description("akt istnieje w bazie")]
        Valid,

        [Description("brak w bazie")]
        NotExists,

        [Description("w bazie jest metryka aktu i metryki wersji, ale xml-e wersji nie są pobrane z BELTETO")]
        NotLoadedXml,

        [Description("w bazie jest akt o podanym tytule, ale nie istnieje wersja na podany moment czasowy")]
        VersionNotExists
    }
}
