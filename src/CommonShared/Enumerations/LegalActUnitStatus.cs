/*
 * Lists the states a unit of a legal act can be in, from plain existence through kinds of change
 * to mismatches in unit kind or number. Each member carries a Polish Description. Members 1–5 and
 * 10–18 also carry an ElementName with TextAlignment.Default; the others carry only Description,
 * so a lookup by element name finds nothing for them. Values run without gaps from 0 to 32, then
 * jump to AKTUALNY at 100.
 */
using CommonShared.Attributes;
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Every value is set explicitly, so stored integers stay tied to these members even if lines
    /// are reordered; a new member must take a value not already in use.
    /// </summary>
    public enum LegalActUnitStatus
    {
        /// <summary>
        /// Value 0 is the enum default, so an unset status reads as Empty; it has no ElementName.
        /// </summary>
        [Description("nieokreślony")]
        Empty = 0,

        ///<summary>Jednostka istnieje</summary>
        [ElementName("istniejący", TextAlignment.Default)]
        [Description("jednostka istnieje")]
        Valid = 1,

        ///<summary>uchylony/skreślony</summary>
        [ElementName("uchylony", TextAlignment.Default)]
        [Description("uchylony/skreślony")]
        Annuled = 2,

        ///<summary>pominięty</summary>
        [ElementName("pominięty", TextAlignment.Default)]
        [Description("pominięty")]
        Ommited = 3,

        ///<summary>nieobowiązujący</summary>
        [ElementName("nieobowiązujący", TextAlignment.Default)]
        [Description("nieobowiązujący")]
        NotValid = 4,

        ///<summary>utracił moc prawną</summary>
        [ElementName("utracił moc", TextAlignment.Default)]
        [Description("utracił moc prawną")]
        NoBindingForce = 5,

        ///<summary>jednostka nie istnieje</summary>
        [Description("jednostka nie istnieje")]
        NotExists = 6,

        ///<summary>jednostka zaczyna obowiązywać w przyszłości</summary>
        [Description("jednostka zaczyna obowiązywać w przyszłości")]
        ExistInTheFuture = 7,

        ///<summary>jednostka nadrzędna została uchylona</summary>
        [Description("jednostka nadrzędna została uchylona")]
        ParentUnitAnnuled = 8,

        ///<summary>uchylono/utracił moc akt prawny</summary>
        [Description("uchylono/utracił moc akt prawny")]
        LegalActAnnuled = 9,

        ///<summary>brzmienie pierwotne/brzmienie z tekstu jednolitego</summary>
        [ElementName("pierwotny", TextAlignment.Default)]
        [Description("brzmienie pierwotne/brzmienie z tekstu jednolitego")]
        OriginalText = 10,

        ///<summary>nowe brzmienie</summary>
        [ElementName("nowe brzmienie", TextAlignment.Default)]
        [Description("nowe brzmienie")]
        NewWording = 11,

        ///<summary>zmiana w treści</summary>
        [ElementName("zmiana w treści", TextAlignment.Default)]
        [Description("zmiana w treści")]
        ChangeContent = 12,

        ///<summary>nowa jednostka</summary>
        [ElementName("dodany", TextAlignment.Default)]
        [Description("nowa jednostka")]
        NewElement = 13,

        ///<summary>nowe oznaczenie</summary>
        [ElementName("dodane oznaczenie", TextAlignment.Default)]
        [Description("nowe oznaczenie")]
        NewDesignation = 14,

        ///<summary>zmiana wprowadzenia do wyliczenia</summary>
        [ElementName("zmiana wprowadzenia do wyliczenia", TextAlignment.Default)]
        [Description("zmiana wprowadzenia do wyliczenia")]
        ChangeIntroduction = 15,

        ///<summary>zmiana oznaczenia</summary>
        [ElementName("zmiana oznaczenia", TextAlignment.Default)]
        [Description("zmiana oznaczenia")]
        ChangeDesignation = 16,

        ///<summary>nowy rodzic</summary>
        [ElementName("nowy rodzic", TextAlignment.Default)]
        [Description("nowy rodzic")]
        NewParent = 17,

        ///<summary>niekompletny</summary>
        [ElementName("niekompletny", TextAlignment.Default)]
        [Description("niekompletny")]
        Incomplete = 18,

        /// <summary>
        /// Past counterpart of ExistInTheFuture (7).
        /// </summary>
        [Description("jednostka obowiązywała w przeszłości")]
        ExistInPast = 19,

        /// <summary>
        /// Act-level counterpart of the unit-level NotExists (6).
        /// </summary>
        [Description("akt nie istnieje")]
        ActNotExist = 20,

        /// <summary>
        /// Values 21 to 29 name a unit of one kind found where another kind was expected, read as
        /// "first kind instead of second kind".
        /// </summary>
        [Description("punkt zamiast ustępu")]
        PointInsteadSubparagraph = 21,

        /// <summary>
        /// Mirror of PointInsteadSubparagraph (21).
        /// </summary>
        [Description("ustęp zamiast punktu")]
        SubparagraphInsteadPoint = 22,

        /// <summary>
        /// Pairs with ParagraphInsteadSubparagraph (24).
        /// </summary>
        [Description("ustęp zamiast paragrafu")]
        SubparagraphInsteadParagraph = 23,

        /// <summary>
        /// Mirror of SubparagraphInsteadParagraph (23).
        /// </summary>
        [Description("paragraf zamiast ustępu")]
        ParagraphInsteadSubparagraph = 24,

        /// <summary>
        /// Pairs with ParagraphInsteadArticle (26).
        /// </summary>
        [Description("artukuł zamiast paragrafu")]
        ArticleInsteadParagraph = 25,

        /// <summary>
        /// Mirror of ArticleInsteadParagraph (25).
        /// </summary>
        [Description("paragraf zamiast artukułu")]
        ParagraphInsteadArticle = 26,

        /// <summary>
        /// Pairs with PointInsteadParagraph (28).
        /// </summary>
        [Description("paragraf zamiast punktu")]
        ParagraphInsteadPoint = 27,

        /// <summary>
        /// Mirror of ParagraphInsteadPoint (27).
        /// </summary>
        [Description("punkt zamiast paragrafu")]
        PointInsteadParagraph = 28,

        /// <summary>
        /// Has no mirrored "point instead of letter" member.
        /// </summary>
        [Description("litera zamiast punktu")]
        LetterInsteadPoint = 29,

        /// <summary>
        /// Marks a unit whose number is wrong, as opposed to a unit of the wrong kind (21–29).
        /// </summary>
        [Description("nieprawidłowy numer")]
        WrongNumber = 30,
        /// <summary>
        /// Act-level counterpart of the unit-level ExistInTheFuture (7).
        /// </summary>
        [Description("akt jeszcze nie obowiązuje")]
        ActExistInFuture = 31,
        /// <summary>
        /// Act-level counterpart of the unit-level NoBindingForce (5).
        /// </summary>
        [Description("akt utracił moc prawną")]
        ActNoBindingForce = 32,
        /// <summary>
        /// The unit is in force (zipx legal basis units start with it).
        /// </summary>
        AKTUALNY = 100
    }
}
