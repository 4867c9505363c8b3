using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Emitowane przez E-dziennik
    /// </summary>
    public enum LegalActTypeFromEdu
    {
        /// <summary>
        /// aneks
        /// </summary>
        [Display(Name = "ANEKS")]
        aneks = 1,
        /// <summary>
        /// decyzja
        /// </summary>
        [Display(Name = "DECYZJA")]
        decyzja = 2,
        /// <summary>
        /// informacja
        /// </summary>
        [Display(Name = "INFORMACJA")]
        informacja = 3,
        /// <summary>
        /// komunikat
        /// </summary>
        [Display(Name = "KOMUNIKAT")]
        komunikat = 4,
        /// <summary>
        /// lista
        /// </summary>
        [Display(Name = "LISTA")]
        lista = 5,
        /// <summary>
        /// obwieszczenie
        /// </summary>
        [Display(Name = "OBWIESZCZENIE")]
        obwieszczenie = 6,
        /// <summary>
        /// ogłoszenie
        /// </summary>
        [Display(Name = "OGLOSZENIE")]
        ogloszenie = 7,
        /// <summary>
        /// ogłoszenie inne
        /// </summary>
        [Display(Name = "OGŁOSZENIE INNE")]
        ogloszenieInne = 8,
        /// <summary>
        /// porozumienie
        /// </summary>
        [Display(Name = "POROZUMIENIE")]
        porozumienie = 9,
        /// <summary>
        /// porozumienie_miedzygminne
        /// </summary>
        [Display(Name = "POROZUMIENIE MIĘDZYGMINNE")]
        porozumienie_miedzygminne = 10,
        /// <summary>
        /// postanowienie
        /// </summary>
        [Display(Name = "POSTANOWIENIE")]
        postanowienie = 11,
        /// <summary>
        /// protokol
        /// </summary>
        [Display(Name = "PROTOKÓŁ")]
        protokol = 12,
        /// <summary>
        /// rozporzadzenie
        /// </summary>
        [Display(Name = "ROZPORZĄDZENIE")]
        rozporzadzenie = 13,
        /// <summary>
        /// rozstrzygniecie
        /// </summary>
        [Display(Name = "ROZSTRZYGNIĘCIE")]
        rozstrzygniecie = 14,
        /// <summary>
        /// rozstrzygniecie_nadzorcze
        /// </summary>
        [Display(Name = "ROZSTRZYGNIĘCIE NADZORCZE")]
        rozstrzygniecie_nadzorcze = 15,
        /// <summary>
        /// sprawozdanie
        /// </summary>
        [Display(Name = "SPRAWOZDANIE")]
        sprawozdanie = 16,
        /// <summary>
        /// statut
        /// </summary>
        [Display(Name = "STATUT")]
        statut = 17,
        /// <summary>
        /// uchwala
        /// </summary>
        [Display(Name = "UCHWALA")]
        uchwala = 18,
        /// <summary>
        /// uchwała
        /// </summary>
        [Display(Name = "UCHWAŁA")]
        uchwala_inna = 19,
        /// <summary>
        /// uklad
        /// </summary>
        [Display(Name = "UKŁAD")]
        uklad = 20,
        /// <summary>
        /// umowa
        /// </summary>
        [Display(Name = "UMOWA")]
        umowa = 21,
        /// <summary>
        /// umowa porozumienia o współpracy
        /// </summary>
        [Display(Name = "UMOWA POROZUMIENIA O WSPÓŁPRACY")]
        umowa_porozumienia = 22,
        /// <summary>
        /// wyrok
        /// </summary>
        [Display(Name = "WYROK")]
        wyrok = 23,
        /// <summary>
        /// zarzadzenie
        /// </summary>
        [Display(Name = "ZARZADZENIE")]
        zarzadzenie = 24,
        /// <summary>
        /// zarządzenie
        /// </summary>
        [Display(Name = "ZARZĄDZENIE")]
        zarzadzenie_inne = 25,

        /// <summary>
        /// Placeholder for a missing type, shown as "BRAK". It sits between numbered values, so its
        /// value cannot be reused or moved without shifting stored data.
        /// </summary>
        [Display(Name = "BRAK")]
        brak = 26,

        /// <summary>
        /// sprostowanie
        /// </summary>
        [Display(Name = "SPROSTOWANIE")]
        sprostowanie = 27,
        /// <summary>
        /// Stored values are fixed integers (1 to 33), so new members take the next free number
        /// rather than being inserted. Display names are matched as written, so "UCHWALA" and
        /// "UCHWAŁA" are two distinct entries.
        /// </summary>
        [Display(Name = "POROZUMIENIE KOMUNALNE")]
        porozumienie_komunalne = 28,
        /// <summary>
        /// Display names differ from member names in diacritics, for example ogloszenie is shown as
        /// "OGLOSZENIE" while ogloszenieInne is shown as "OGŁOSZENIE INNE". Text lookups must
        /// therefore compare the exact Display name.
        /// </summary>
        [Display(Name = "USTAWA")]
        ustawa = 29,
        /// <summary>
        /// umowa partnerstwa
        /// </summary>
        [Display(Name = "UMOWA PARTNERSTWA")]
        umowa_partnerstwa = 30,
        /// <summary>
        /// zarządzenie zastępcze
        /// </summary>
        [Display(Name = "ZARZĄDZENIE ZASTĘPCZE")]
        zarzadzenie_zastepcze = 31,
        /// <summary>
        /// dokument wypowiedzenia
        /// </summary>
        [Display(Name = "DOKUMENT WYPOWIEDZENIA")]
        dokument_wypowiedzenia = 32,
        /// <summary>
        /// Uchwała budzetowa
        /// </summary>
        [Display(Name = "UCHWAŁA BUDŻETOWA")]
        uchwala_budzetowa = 33,
    }
}
