/*
 * Lists the structural units of a legal act and tags each one with a display name and an XML
 * element name. Many also get a regular expression that finds the unit's number at the start of a
 * line, and rules for writing that number and naming the unit in amendments. Values 0 to 45 carry
 * at least a Description and an element name; Undefined and the values from 100 up carry none.
 * Several values share the element name "zalacznik", so an element name alone does not lead back
 * to one value. RedactionalUnitConsts keeps the dash literals and the patterns that detect them
 * side by side.
 */
using Solmeren.Common.Attributes;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// IncludeInSchema = false keeps this enum out of XML schemas exported for serialized types.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum RedactionalUnit
    {
        [Description("Część")]
        [ElementName("czesc", TextAlignment.Center)]
        [NumberPattern(@"^(Część|CZĘŚĆ)\s+(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+)([a-z]+)?)?)(\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Część", AmendmentShortName = "części")]
        Czesc = 0,

        [Description("Księga")]
        [ElementName("ksiega", TextAlignment.Center)]
        [NumberPattern(@"^(Księga|KSIĘGA)\s+(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+)([a-z]+)?)?)(\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Księga", AmendmentShortName = "księdze")]
        Ksiega = 1,

        [Description("Tytuł")]
        [ElementName("tyt", TextAlignment.Center)]
        [NumberPattern(@"^(Tytuł|TYTUŁ)\s+(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+)([a-z]+)?)?)(\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Tytuł", AmendmentShortName = "tyt.")]
        Tytul = 2,

        [Description("Dział")]
        [ElementName("dzial", TextAlignment.Center)]
        [NumberPattern(@"^(Dział|DZIAŁ)\s+(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+)([a-z]+)?)?)(\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", IsRoman = true, AmendmentName = "Dział", AmendmentShortName = "dziale")]
        Dzial = 3,

        [Description("Oddział")]
        [ElementName("oddzial", TextAlignment.Center)]
        [NumberPattern(@"^(Oddział|ODDZIAŁ)\s+(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+)([a-z]+)?)?)(\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Oddział", AmendmentShortName = "oddziale")]
        Oddzial = 4,

        [Description("Rozdział")]
        [ElementName("rozdzial", TextAlignment.Center)]
        [NumberPattern(@"^(Rozdział|ROZDZIAŁ)\s+(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+)([a-z]+)?)?)(\.)?")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Rozdział", AmendmentShortName = "rozdz.")]
        Rozdzial = 5,

        [Description("Paragraf")]
        [ElementName("paragraf")]
        [NumberPattern(@"(^(\s+)?\§\s?(?<numer>[0-9]+\w?)\.?)")]
        [NumberFormat(Prefix = "§", Postfix = ".", AmendmentName = "§", AmendmentShortName = "§")]
        Paragraf = 6,

        [Description("Artykuł")]
        [ElementName("artykul")]
        [NumberPattern(@"(^(\s+)?Art\.\s?(?<numer>[0-9]+\w?)\.?)")]
        [NumberFormat(Prefix = "Art.", Postfix = ".", AmendmentName = "art.", AmendmentShortName = "art.")]
        Artykul = 7,

        [Description("Punkt")]
        [ElementName("punkt")]
        [NumberPattern(@"(^(\s+)?(?<numer>[0-9]+\w?)(\)))")]
        [NumberFormat(Postfix = ")", AmendmentName = "pkt", AmendmentShortName = "pkt")]
        Punkt = 8,

        [Description("Litera")]
        [ElementName("litera")]
        [NumberPattern(@"(^(\s+)?(?<numer>[a-z]+\w?)(\)))")]
        [NumberFormat(Postfix = ")", AmendmentName = "lit.", AmendmentShortName = "lit.")]
        Litera = 9,

        [Description("Tiret")]
        [ElementName("tiret")]
        [NumberPattern(RedactionalUnitConsts.DASH_PATTERN)]
        [NumberFormat(Value = RedactionalUnitConsts.DASH, AmendmentName = "tiret", AmendmentShortName = "tir.")]
        Tiret = 10,

        [Description("Pauza")]
        [ElementName("pauza")]
        [NumberPattern(RedactionalUnitConsts.EN_DASH_PATTERN)]
        [NumberFormat(Value = RedactionalUnitConsts.EN_DASH, AmendmentName = "pauza", AmendmentShortName = "pauza")]
        Pauza = 11,

        [Description("Podwójne tiret")]
        [ElementName("podwojne-tiret")]
        [NumberPattern(RedactionalUnitConsts.DOUBLE_DASH_PATTERN)]
        [NumberFormat(Value = RedactionalUnitConsts.DOUBLE_DASH, AmendmentName = "podwójne tiret", AmendmentShortName = "podwójne tiret")]
        PodwojneTiret = 12,

        [Description("Potrójne tiret")]
        [ElementName("potrojne-tiret")]
        [NumberPattern(RedactionalUnitConsts.THREE_DASH_PATTERN)]
        [NumberFormat(Value = RedactionalUnitConsts.THREE_DASH, AmendmentName = "potrójne tiret", AmendmentShortName = "potrójne tiret")]
        PotrojneTiret = 13,

        [Description("Poczwórne tiret")]
        [ElementName("poczworne-tiret")]
        [NumberPattern(RedactionalUnitConsts.FOUR_DASH_PATTERN)]
        [NumberFormat(Value = RedactionalUnitConsts.FOUR_DASH, AmendmentName = "poczwórne tiret", AmendmentShortName = "poczwórne tiret")]
        PoczworneTiret = 14,

        [Description("Popiątne tiret")]
        [ElementName("popiatne-tiret")]
        [NumberPattern(RedactionalUnitConsts.FIVE_DASH_PATTERN)]
        [NumberFormat(Value = RedactionalUnitConsts.FIVE_DASH, AmendmentName = "popiątne tiret", AmendmentShortName = "popiątne tiret")]
        PopiatneTiret = 15,

        [Description("Ustęp")]
        [ElementName("ustep")]
        [NumberPattern(@"(^(?<numer>[0-9]+\w?)(\.))")]
        [NumberFormat(Postfix = ".", AmendmentName = "ust.", AmendmentShortName = "ust.")]
        Ustep = 16,

        /// <summary>
        /// There is no NumberPattern, so a footnote has a number format but no pattern to detect
        /// it.
        /// </summary>
        [Description("Przypis")]
        [ElementName("przypis")]
        [NumberFormat(Postfix = ")")]
        Przypis = 17,

        [Description("Podstawa prawna")]
        [ElementName("podstawa-prawna")]
        [NumberPattern(@"(^(\s+)?Na\spodstawie)|(^(\s+)?Na(\s+)podstawie)|(^(\s+)?\tNa\spodstawie)|(^(\s+)?Działając\sna\spodstawie)|(^(\s+)?Porozumienie\szawarto\sna\spodstawie)|(^(\s+)?Porozumienie\szawarte\sna\spodstawie)|(^(\s+)?W\szwiązku\sz\s)|(^(\s+)?Zgodnie\sz\sart\.)")]
        PodstawaPrawna = 18,

        [Description("Załącznik")]
        [ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        Zalacznik = 19,

        [Description("Zalacznik binarny")]
        [ElementName("zalacznik_bin")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        ZalacznikBinarny = 20,

        /// <summary>
        /// ZalacznikWyspa and Arkusz below reuse Zalacznik's element name and number format; only
        /// Description tells ZalacznikWyspa apart from Zalacznik, and Arkusz shares even that.
        /// </summary>
        [Description("Wyspa")]
        [ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        ZalacznikWyspa = 21,

        [Description("Obraz")]
        [ElementName("obraz")]
        Obraz = 22,

        [Description("Załącznik")]
        [ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        Arkusz = 23,

        /// <summary>
        /// The Description "Tytuł" repeats Tytul's, but the element name "tytul" differs from
        /// Tytul's "tyt".
        /// </summary>
        [Description("Tytuł")]
        [ElementName("tytul")]
        SubTytul = 24,

        [Description("Śródtytuł")]
        [ElementName("srodtytul")]
        Subtitle = 25,

        [Description("Tabela")]
        [ElementName("tabela")]
        [NumberFormat(AmendmentName = "Tabela", AmendmentShortName = "tabeli")]
        Tabela = 26,

        /// <summary>
        /// Same Description and format as Tabela; only the element name "tabela-word" differs.
        /// </summary>
        [Description("Tabela")]
        [ElementName("tabela-word")]
        [NumberFormat(AmendmentName = "Tabela", AmendmentShortName = "tabeli")]
        TabelaWord = 27,

        [Description("Podpis")]
        [ElementName("podpis")]
        Podpis = 28,

        [Description("Kontrasygnata")]
        [ElementName("kontrasygnata")]
        Kontrasygnata = 29,

        [Description("W porozumieniu")]
        [ElementName("w-porozumieniu")]
        WPorozumieniu = 30,

        [Description("Za zgodność z oryginałem")]
        [ElementName("zgodnosc-z-oryginalem")]
        ZgodnoscZOryginalem = 31,

        [Description("Preambuła")]
        [ElementName("preambula")]
        Preambula = 32,

        [Description("Wielka litera")]
        [ElementName("wielka-litera")]
        [NumberPattern(@"(^(?<numer>[A-Z]+)(\)))")]
        [NumberFormat(Postfix = ".", AmendmentName = "lit.", AmendmentShortName = "lit.")]
        WielkaLitera = 33,

        [Description("Cyfra rzymska")]
        [ElementName("cyfra-rzymska")]
        [NumberPattern(@"^(?<numer>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})(([0-9]+))?)[\.\)]")]
        [NumberFormat(Postfix = ".", AmendmentName = "cyfra rzymska", AmendmentShortName = "cyf. rz.")]
        CyfraRzymska = 34,

        [Description("Akapit")]
        [ElementName("akapit")]
        [NumberPattern(@".+")]
        [NumberFormat(AmendmentName = "Akapit", AmendmentShortName = "akapicie")]
        Akapit = 35,

        [Description("Blok")]
        [ElementName("blok")]
        Blok = 36,

        [Description("Cytowanie")]
        [ElementName("cytowanie")]
        [NumberPattern(@"^„.+")]
        Cytowanie = 37,

        [Description("Znacznik nowelizacyjny")]
        [ElementName("znacznik-nowelizacyjny")]
        ZnacznikNowelizacyjny = 38,

        [Description("Podpisy")]
        [ElementName("podpisy")]
        Podpisy = 39,

        [Description("Organ kolegialny")]
        [ElementName("organ-poswiadczajacy")]
        OrganPoswiadczajacy = 40,

        [Description("Treść Przypisów")]
        [ElementName("tresc-przypisow")]
        TrescPrzypisow = 41,

        [Description("Treść Przypisu")]
        [ElementName("tresc-przypisu")]
        TrescPrzypisu = 42,

        [Description("Uzasadnienie")]
        [ElementName("uzasadnienie")]
        [NumberFormat(AmendmentName = "Uzasadnienie", AmendmentShortName = "uzasadnieniu")]
        Uzasadnienie = 43,

        [Description("Ocena Skutków Regulacji")]
        [ElementName("osr")]
        [NumberFormat(AmendmentName = "Ocena Skutków Regulacji", AmendmentShortName = "ocenie skutków regulacji")]
        Osr = 44,

        [Description("Wyspa")]
        [ElementName("wyspa")]
        Wyspa = 45,
        /// <summary>
        /// The units below are the names the zipx tracking changes and comments use; Undefined
        /// marks an element whose unit is unknown.
        /// </summary>
        Undefined = -1,
        Point = 100,
        Subpoint = 101,
        Action = 102,
        DetailsCategory = 103,
        Listing = 104,
        ListingPoint = 105,
        ListingAction = 106,
        Section = 107,
        SectionPoint = 108,
        SectionAction = 109,
        SectionDetailsCategory = 110,
        ZalacznikLubZalaczki = 111,
        Formularz = 112,
        SekcjaTekstu = 113
    }
}

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// The values are const strings because attribute arguments must be compile-time constants; the
    /// same constant feeds each dash unit's NumberPattern and NumberFormat.
    /// </summary>
    internal static class RedactionalUnitConsts
    {
        /// <summary>
        /// The negative lookahead stops a line starting "--" from counting as a single dash: "-
        /// tekst" matches, "-- tekst" does not.
        /// </summary>
        public const string DASH_PATTERN = @"(^-)(?!-)";
        public const string DASH = @"-";
        /// <summary>
        /// This is an en dash, a different character from the hyphen in DASH; Pauza is detected by
        /// this character alone.
        /// </summary>
        public const string EN_DASH = @"–";
        public const string EN_DASH_PATTERN = @"(^–)";
        public const string DOUBLE_DASH = @"--";
        public const string THREE_DASH = @"---";
        public const string FOUR_DASH = @"----";
        public const string FIVE_DASH = @"-----";
        /// <summary>
        /// This pattern also accepts a fullwidth hyphen-minus. None of the two- to five-dash
        /// patterns has a lookahead, so a line starting "----" matches the two-, three- and
        /// four-dash patterns alike.
        /// </summary>
        public const string DOUBLE_DASH_PATTERN = @"(^--)|(^－)";
        public const string THREE_DASH_PATTERN = @"(^---)";
        public const string FOUR_DASH_PATTERN = @"(^----)";
        public const string FIVE_DASH_PATTERN = @"(^-----)";
    }
}
