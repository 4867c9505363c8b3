/*
 * Enumerations for request metadata: the access kind, the type of a date, and the category of a
 * document's kind.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XAccessKind { wszystko, metadane, niedostepne }

    public enum XDateType
    {
        dostepnyPo,
        opublikowany,
        stworzony,
        uzyskany,
        otrzymany,
        wyslany,
        zaakceptowany,
        zatwierdzony,
        zmodyfikowany,
        datySkrajne,
        zdarzenia,
        waznosci,
        odrzucony,
        inna
    }

    public enum XDocumentKindCategory
    {
        kolekcja,
        daneStrukturalne,
        wydarzenie,
        obraz,
        /// <summary>
        /// Identifiers such as this one and usługa contain non-ASCII letters, which C# permits;
        /// ToString returns them exactly as written.
        /// </summary>
        zasóbInteraktywny,
        obrazRuchomy,
        obiektFizyczny,
        usługa,
        oprogramowanie,
        muzyka,
        obrazNieruchomy,
        tekst
    }
}
