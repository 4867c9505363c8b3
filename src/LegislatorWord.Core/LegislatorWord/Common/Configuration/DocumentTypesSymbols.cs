/*
 * Uppercase names of document types, kept as string constants so every caller compares against the
 * same spelling. Most values are Polish words that keep their diacritics (for example ŁĄŚ), so any
 * comparison must use the exact value and not an ASCII-folded form.
 */
namespace LegislatorWord.Common.Configuration
{
    public static class DocumentTypesSymbols
    {
        public const string UCHWALA = "UCHWAŁA";
        public const string ZARZADZENIE = "ZARZĄDZENIE";
        public const string ROZPORZADZENIE = "ROZPORZĄDZENIE";
        public const string OBWIESZCZENIE = "OBWIESZCZENIE";
        /// <summary>
        /// Unlike the other entries, this value is an abbreviated compound joined by an underscore,
        /// not a single word.
        /// </summary>
        public const string ROZSTRZYG_NADZ = "ROZSTRZYG_NADZ";
        public const string USTAWA = "USTAWA";
        public const string DECYZJA = "DECYZJA";
        public const string POROZUMIENIE = "POROZUMIENIE";
        public const string POSTANOWIENIE = "POSTANOWIENIE";
        public const string WYROK = "WYROK";
        public const string KOMUNIKAT = "KOMUNIKAT";
        public const string INSTRUKCJA = "INSTRUKCJA";
        public const string INFORMACJA = "INFORMACJA";
        public const string UMOWA = "UMOWA";
        /// <summary>
        /// This value joins its two words with a hyphen, while the constant name uses an
        /// underscore.
        /// </summary>
        public const string UMOWA_PARTNERSTWA = "UMOWA-PARTNERSTWA";
        public const string ZASWIADCZENIE = "ZAŚWIADCZENIE";
        public const string KONSTYTUCJA = "KONSTYTUCJA";
        public const string ROZKAZ = "ROZKAZ";
        public const string TRAKTAT = "TRAKTAT";
        public const string ANEKS = "ANEKS";
        public const string SPRAWOZDANIE = "SPRAWOZDANIE";
        public const string OGLOSZENIE = "OGŁOSZENIE";
        public const string APEL = "APEL";


    }
}
