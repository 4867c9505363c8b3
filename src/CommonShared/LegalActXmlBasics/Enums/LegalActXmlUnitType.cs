/*
 * Lists the node kinds of a legal-act XML model, and each member carries up to four metadata
 * strings that reflection can read. ShortName holds an abbreviated label such as "art.",
 * Description a Polish display name, Category a short code, and XmlElementName an element name.
 * Several Category codes match HTML element names such as "p", "ul", "li" and "td". The members
 * run from structural units, through inline formatting and content blocks, to act metadata,
 * court-decision citation elements and deeper dash levels. Not every member has every attribute,
 * so a lookup can find no attribute for a member.
 */
using CommonShared.LegalActXmlBasics.Attributes;
using System.ComponentModel;

namespace CommonShared.LegalActXmlBasics.Enums
{
    /// <summary>
    /// Every value is set explicitly, so reordering members keeps each number. Part is 0, which
    /// makes it the value of default(LegalActXmlUnitType). Members 0 to 12 run down the unit
    /// hierarchy from Part to Dash, followed by CommonPart and Table.
    /// </summary>
    public enum LegalActXmlUnitType
    {
        // jednostki aktów
        [ShortName("cz.")]
        [Description("Część")]
        [Category("part")]
        [XmlElementName("czesc")]
        Part = 0,

        [ShortName("ks.")]
        [Description("Księga")]
        [Category("book")]
        [XmlElementName("ksiega")]
        Book = 1,

        [ShortName("tyt.")]
        [Description("Tytuł")]
        [Category("tit")]
        [XmlElementName("tyt")]
        Title = 2,

        [ShortName("dz.")]
        [Description("Dział")]
        [Category("sec")]
        [XmlElementName("dzial")]
        Section = 3,

        [ShortName("roz.")]
        [Description("Rozdział")]
        [Category("chapter")]
        [XmlElementName("rozdzial")]
        Chapter = 4,

        [ShortName("oddz.")]
        [Description("Oddział")]
        [Category("chapter2")]
        [XmlElementName("oddzial")]
        SubChapter = 5,

        [ShortName("srodtyt.")]
        [Description("Śródtytuł")]
        [Category("t")]
        [XmlElementName("srodtytul")]
        SubTitle = 6,

        [ShortName("art.")]
        [Description("Artykuł")]
        [Category("art")]
        [XmlElementName("artykul")]
        Article = 7,

        [ShortName("§")]
        [Description("Paragraf")]
        [Category("par")]
        [XmlElementName("paragraf")]
        Paragraph = 8,

        [ShortName("ust.")]
        [Description("Ustęp")]
        [Category("par2")]
        [XmlElementName("ustep")]
        SubParagraph = 9,

        [ShortName("pkt")]
        [Description("Punkt")]
        [Category("point")]
        [XmlElementName("punkt")]
        Point = 10,

        [ShortName("lit.")]
        [Description("Litera")]
        [Category("letter")]
        [XmlElementName("litera")]
        Letter = 11,

        [ShortName("tiret")]
        [Description("Tiret")]
        [Category("dash")]
        [XmlElementName("tiret")]
        Dash = 12,

        [ShortName("cz.wsp.")]
        [Description("Część wspólna wyliczenia")]
        [Category("commonPart")]
        [XmlElementName("czesc-wspolna-wyliczenia")]
        CommonPart = 13,

        [ShortName("tab.")]
        [Description("Tabela")]
        [Category("table")]
        [XmlElementName("tabela-word")]
        Table = 14,

        /// <summary>
        /// Image has only Description and Category. Header, LineBreak, List, Item, Block and Other
        /// also have no XmlElementName.
        /// </summary>
        [Description("Obraz")]
        [Category("img")]
        Image = 15,

        /// <summary>
        /// Numbering jumps from 15 to 18, so 16 and 17 are unnamed. Casting either one to this enum
        /// gives a value that matches no member and carries no attributes.
        /// </summary>
        [Description("Podkreślenie")]
        [XmlElementName("podkreslenie")]
        [Category("u")]
        Underline = 18,

        [Description("Link")]
        [Category("a")]
        [XmlElementName("link")]
        Link = 19,

        [Description("Indeks górny")]
        [Category("sup")]
        [XmlElementName("indeks-gorny")]
        Sup = 20,

        [Description("Indeks dolny")]
        [Category("sub")]
        [XmlElementName("indeks-dolny")]
        Sub = 21,

        [Description("Przypis")]
        [Category("f")]
        [XmlElementName("przypis")]
        Footnote = 22,

        [Description("Treść przypisu")]
        [Category("fc")]
        [XmlElementName("tresc-przypisu")]
        FootnoteContent = 23,

        [Description("Treść przypisów")]
        [Category("fct")]
        [XmlElementName("tresc-przypisow")]
        FootnoteContainer = 24,

        /// <summary>
        /// Attachment (25) stands for a single attachment, while Attachments (43) uses the separate
        /// element name "zalaczniki".
        /// </summary>
        [ShortName("zał.")]
        [Description("Załącznik")]
        [Category("attachment")]
        [XmlElementName("zalacznik")]
        Attachment = 25,

        [ShortName("akapit")]
        [Description("Akapit")]
        [Category("p")]
        [XmlElementName("akapit")]
        Par = 26,

        [Description("Fragment")]
        [Category("span")]
        [XmlElementName("fragment")]
        Fragment = 27,

        [Description("")]
        [Category("")]
        Other = 28,

        /// <summary>
        /// Only Preamble and DecisionLegalActTitle use the letter ł in their element names, and an
        /// exact string comparison must match that spelling.
        /// </summary>
        [Description("Preambuła")]
        [Category("preamble")]
        [XmlElementName("preambuła")]
        Preamble = 29,

        [Description("Nagłówek")]
        [Category("header")]
        Header = 30,

        [Description("Teza")]
        [Category("thesis")]
        [XmlElementName("teza")]
        Thesis = 31,

        [Description("Skład sądu")]
        [Category("court")]
        [XmlElementName("sklad-sadu")]
        Court = 32,

        [Description("Sentencja")]
        [Category("sentence")]
        [XmlElementName("sentencja")]
        Sentence = 33,

        [ShortName("uz.")]
        [Description("Uzasadnienie")]
        [XmlElementName("uzasadnienie")]
        [Category("reason")]
        Reason = 34,

        [Description("Podział akapitu")]
        [Category("br")]
        LineBreak = 35,

        [Description("Lista")]
        [Category("ul")]
        List = 36,

        [Description("Pozycja listy")]
        [Category("li")]
        Item = 37,

        [Description("Blok tekstu")]
        [Category("div")]
        Block = 38,

        /// <summary>
        /// Act shares Category "div" with Block (38), and Metric shares "table" with Table (14). A
        /// Category value alone therefore does not identify one member.
        /// </summary>
        [ShortName("")]
        [Description("Cały akt")]
        [Category("div")]
        [XmlElementName("akt")]
        Act = 39,

        [ShortName("metryka")]
        [Description("Metryka")]
        [Category("table")]
        [XmlElementName("metryka")]
        Metric = 40,

        [ShortName("")]
        [Description("Data aktu")]
        [Category("td")]
        [XmlElementName("data")]
        ActDate = 41,

        /// <summary>
        /// UnitTitle and ActTitle (52) both use the element name "tytul", so that name alone does
        /// not tell which member applies.
        /// </summary>
        [ShortName("tytul")]
        [Description("Jednostki tytuł")]
        [Category("utit")]
        [XmlElementName("tytul")]
        UnitTitle = 42,

        [ShortName("")]
        [Description("Region załączników")]
        [Category("attachments")]
        [XmlElementName("zalaczniki")]
        Attachments = 43,

        [Description("Wiersz tabeli")]
        [Category("rowTable")]
        [XmlElementName("wiersz")]
        TableRow = 44,

        [Description("Komórka tabeli")]
        [Category("cellRowTable")]
        [XmlElementName("komorka")]
        TableRowCell = 45,

        [Description("Zmiana")]
        [Category("amendment")]
        [XmlElementName("zmiana")]
        Amendment = 46,

        [Description("Zmiana-wersja aktu")]
        [Category("amendmentLegalActVersion")]
        [XmlElementName("wersja-aktu")]
        AmendmentLegalActVersion = 47,

        [Description("Cytowanie")]
        [Category("citation")]
        [XmlElementName("cytowanie")]
        Citation = 48,

        /// <summary>
        /// From PublishedDate through ActualChanges (49 to 85), DoubleDash is the only member with
        /// a Category.
        /// </summary>
        [Description("Data opublikowania")]
        [XmlElementName("data-opublikowano")]
        PublishedDate = 49,

        [Description("Data obowiązywania od")]
        [XmlElementName("obowiazuje-od")]
        ValidFrom = 50,

        [Description("Data obowiązywania do")]
        [XmlElementName("obowiazuje-do")]
        ValidTo = 51,

        [ShortName("tyt.aktu")]
        [Description("Tytuł aktu")]
        [XmlElementName("tytul")]
        ActTitle = 52,

        [Description("nowa-jednostka")]
        [XmlElementName("nowa-jednostka")]
        NewUnit = 53,

        /// <summary>
        /// Value 54 is skipped, so LegislativeBody is 55 rather than following NewUnit's 53
        /// directly.
        /// </summary>
        [Description("Organ wydający")]
        [XmlElementName("organ-wydajacy")]
        LegislativeBody = 55,

        [Description("Organ wydający w mianowniku")]
        [XmlElementName("organ-wydajacy-m")]
        LegislativeBodyInNom = 56,

        [ShortName("podst.pr.")]
        [Description("Podstawa prawna")]
        [XmlElementName("podstawa-prawna")]
        LegalBasis = 57,

        [Description("Treść jednostki")]
        [XmlElementName("tresc-jednostki")]
        UnitContent = 58,

        [Description("Prim")]
        [XmlElementName("nr-indeks-gorny")]
        Prim = 59,

        [Description("Wchodzi od -jednostka")]
        [XmlElementName("wchodzi-od")]
        UnitValidFrom = 60,

        /// <summary>
        /// UnitNr through UnitName (61 to 64) carry only an element name, so a ShortName,
        /// Description or Category lookup on them finds no attribute.
        /// </summary>
        [XmlElementName("nr")]
        UnitNr = 61,

        [XmlElementName("status")]
        Status = 62,

        [XmlElementName("tytul-odredakcyjny")]
        EditorialTitle = 63,

        [XmlElementName("nazwa")]
        UnitName = 64,

        [ShortName("wiel.lit.")]
        [Description("Wielka litera")]
        [XmlElementName("wielka-litera")]
        CapitalLetter = 65,


        // Decisions

        [Description("cytowane-orzeczenia")]
        [XmlElementName("cytowane-orzeczenia")]
        DecisionCitations = 66,

        [Description("cytowane-w-orzeczeniach")]
        [XmlElementName("cytowane-w-orzeczeniach")]
        DecisionCitationInJudgments = 67,

        [Description("cytowane-w-komentarzach")]
        [XmlElementName("cytowane-w-komentarzach")]
        DecisionCitationInComments = 68,

        [Description("orzeczenia-w-sprawie")]
        [XmlElementName("orzeczenia-w-sprawie")]
        DecisionCitationInCases = 69,

        [Description("akty-prawne")]
        [XmlElementName("akty-prawne")]
        DecisionLegalActs = 70,

        /// <summary>
        /// Members 66 to 75 pair plural names with singular names that are five apart. For example,
        /// DecisionCitations 66 pairs with DecisionCitation 71, and DecisionLegalActs 70 with
        /// DecisionLegalAct 75. Each of these members repeats its element name as its Description.
        /// </summary>
        [Description("cytowane-orzeczenie")]
        [XmlElementName("cytowane-orzeczenie")]
        DecisionCitation = 71,

        [Description("cytowane-w-orzeczeniu")]
        [XmlElementName("cytowane-w-orzeczeniu")]
        DecisionCitationInJudgment = 72,

        [Description("cytowane-w-komentarzu")]
        [XmlElementName("cytowane-w-komentarzu")]
        DecisionCitationInComment = 73,

        [Description("orzeczenie-w-sprawie")]
        [XmlElementName("orzeczenie-w-sprawie")]
        DecisionCitationInCase = 74,

        [Description("akt-prawny")]
        [XmlElementName("akt-prawny")]
        DecisionLegalAct = 75,

        /// <summary>
        /// Metadata through FullUnitMark (76 to 83) carry only an element name and have no
        /// Description.
        /// </summary>
        [XmlElementName("metadane")]
        Metadata = 76,

        [XmlElementName("numer")]
        Number = 77,

        [XmlElementName("url")]
        Url = 78,

        [XmlElementName("jednostka")]
        CitationLegalActUnit = 79,

        [XmlElementName("adres")]
        Address = 80,

        /// <summary>
        /// The element name "tytuł" differs from "tytul" in its last letter, so an exact string
        /// comparison does not confuse it with UnitTitle or ActTitle.
        /// </summary>
        [XmlElementName("tytuł")]
        DecisionLegalActTitle = 81,

        [XmlElementName("niezdefiniowany")]
        Undefined = 82,

        [XmlElementName("pelne-oznaczenie")]
        FullUnitMark = 83,

        /// <summary>
        /// The dash levels after Dash (12) are DoubleDash 84, TripleDash 87, QuadrupleDash 88,
        /// FifthDash 89 and SixthDash 90. ActualChanges 85 and Pauza 86 fall between them, so a
        /// dash level's number is not a fixed offset from its dash count.
        /// </summary>
        [ShortName("podwójne tiret")]
        [Description("Podwójne tiret")]
        [Category("doubledash")]
        [XmlElementName("podwojne-tiret")]
        DoubleDash = 84,

        [Description("Faktyczne zmiany")]
        [XmlElementName("faktyczne-zmiany")]
        ActualChanges = 85,

        /// <summary>
        /// Pauza copies CommonPart's ShortName, Description and Category and differs only in its
        /// element name "pauza". A lookup by any of those three values therefore matches both 13
        /// and 86.
        /// </summary>
        [ShortName("cz.wsp.")]
        [Description("Część wspólna wyliczenia")]
        [Category("commonPart")]
        [XmlElementName("pauza")]
        Pauza = 86,

        [ShortName("potrójne tiret")]
        [Description("Potrójne tiret")]
        [Category("tripledash")]
        [XmlElementName("potrojne-tiret")]
        TripleDash = 87,

        [ShortName("poczwórne tiret")]
        [Description("Poczwórne tiret")]
        [Category("quadrupledash")]
        [XmlElementName("poczworne-tiret")]
        QuadrupleDash = 88,

        [ShortName("popiątne tiret")]
        [Description("Popiątne tiret")]
        [Category("fifthdash")]
        [XmlElementName("popiatne-tiret")]
        FifthDash = 89,

        /// <summary>
        /// SixthDash is the highest value at 90. The trailing comma after it is allowed in C# and
        /// adds no member.
        /// </summary>
        [ShortName("poszóstne tiret")]
        [Description("Poszóstne tiret")]
        [Category("sixthdash")]
        [XmlElementName("poszostne-tiret")]
        SixthDash = 90,
    }
}
