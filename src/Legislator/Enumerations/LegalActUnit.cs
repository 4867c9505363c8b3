/*
 * Declares the units of a Polish legal act document, from the metadata block and the systematising
 * and editorial units down to tables, signatures, footnotes and layout marks, and keeps the data
 * about each unit in attributes on its member. Description gives the Polish display name and
 * ElementName a lowercase element name; UnitType, NumberPattern, NumberFormat, CorrectParents and
 * Visible appear on some members only. NumberPattern regexes expose a unit's number in the named
 * group nr: 'Rozdział IV' gives nr 'IV', 'Rozdział 3' gives '3', and 'Art. 12a.' gives '12a'.
 * CorrectParents names the units a unit may sit under, with a Level that rises from 0 for Part to
 * 14 for CommonPart.
 */
using Legislator.Attributes;
using Solmeren.Common.Attributes;
using Legislator.Enumerations.Attributes;
using System.ComponentModel;

namespace Legislator.Enumerations
{
    /// <summary>
    /// Jednostki redakcyjne
    /// </summary>
    public enum LegalActUnit
    {
        /// <summary>
        /// Metryka
        /// </summary>
        [UnitType(UnitType.Mark)]
        [Description("Metryka")]
        [CommonShared.Attributes.ElementName("metryka")]
        [CorrectParents(new LegalActUnit[] { }, Level = 0)]
        DocumentMark = 0,
        /// <summary>
        /// Oznaczenie rodzaju aktu
        /// </summary>
        [UnitType(UnitType.Mark)]
        [Description("Oznaczenie rodzaju aktu")]
        [CommonShared.Attributes.ElementName("oznaczenie-rodzaju-aktu")]
        [NumberPattern("(?<ozn>.+)\\s(NR|Nr|nr)\\s+(?<nr>.+)", "(?<ozn>\\S+)")]
        DocumentType = 1,
        /// <summary>
        /// Numer
        /// </summary>
        [UnitType(UnitType.Mark)]
        [Description("Numer")]
        [CommonShared.Attributes.ElementName("numer")]
        [NumberPattern("\\sNr\\s+(?<nr>.+)")]
        DocumentNumber = 2,
        /// <summary>
        /// Organ
        /// </summary>
        [UnitType(UnitType.Mark)]
        [Description("Organ wydający")]
        [CommonShared.Attributes.ElementName("organ-wydajacy")]
        [NumberPattern("^(?<autor>(rady|zarządu|prezydenta|burmistrza|wójta|starosty|prezesa|związku|zgromadzenia|naczelnego|samorządowego|ministra)\\s.+)", IgnoreCase = true)]
        DocumentAuthor = 3,
        /// <summary>
        /// Data
        /// </summary>
        [UnitType(UnitType.Mark)]
        [Description("Data")]
        [CommonShared.Attributes.ElementName("data")]
        [NumberPattern(
            "^z\\s+dnia\\s+(?<dzien>[0-9]+)\\s+(?<miesiac>\\w+)\\s+(?<rok>\\d{4})\\s?r\\.",
            "^z\\s+dnia.+r\\.", "^z\\s+dnia?.....+")]
        DocumentDate = 4,
        /// <summary>
        /// Przedmiot regulacji
        /// </summary>
        [UnitType(UnitType.Mark)]
        [Description("Przedmiot regulacji")]
        [CommonShared.Attributes.ElementName("przedmiot-regulacji")]
        DocumentRegulationSubject = 5,
        /// <summary>
        /// Część, służy grupowaniu elementów 'Księga'.
        /// </summary>
        [UnitType(UnitType.HigherOrder, "Dodaje do dokumentu, jednostkę systematyzacyjną wyższego stopnia 'Część', służącą do grupowania elementów 'Księga'. Jednostkę tę najczęściej stosuje się w ustawach typu kodeks.")]
        [Description("Część")]
        [CommonShared.Attributes.ElementName("czesc")]
        [NumberPattern("^(Część|CZĘŚĆ)(\\s+)?(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})([0-9]+)?)(\\.)?")]
        [NumberFormat(IsPrefixDefault=true, Prefix="Część", Postfix=".", IsRoman=true, AmendmentName="Część", AmendmentShortName="części")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment }, Level = 0)]
        Part = 6,
        /// <summary>
        /// Księga, służy grupowaniu elementów 'Tytuł'.
        /// </summary>
        [UnitType(UnitType.HigherOrder, "Dodaje do dokumentu, jednostkę systematyzacyjną wyższego stopnia 'Księga', służącą do grupowania elementów 'Tytuł'. Jednostkę tę najczęściej stosuje się w ustawach typu kodeks.")]

        [Description("Księga")]
        [CommonShared.Attributes.ElementName("ksiega")]
        [NumberPattern("^(Księga|KSIĘGA)(\\s+)?(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})([0-9]+)?)(\\.)?")]
        [NumberFormat(IsPrefixDefault=true, Prefix="Księga", Postfix=".", IsRoman= true, AmendmentName="Księga", AmendmentShortName="księdze")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part }, Level = 1)]
        Book = 7,
        /// <summary>
        /// Tytuł, służy grupowaniu elementów 'Dział'.
        /// </summary>
        [UnitType(UnitType.HigherOrder)]
        [Description("Tytuł")]
        [CommonShared.Attributes.ElementName("tyt")]
        [NumberPattern("^(Tytuł|TYTUŁ)(\\s+)?(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})([0-9]+)?)(\\.)?")]
        [NumberFormat(IsPrefixDefault=true, Prefix="Tytuł", Postfix=".", IsRoman=true, AmendmentName="Tytuł", AmendmentShortName="tyt.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book }, Level = 2)]
        Title = 8,
        /// <summary>
        /// Dział, służy grupowaniu elementów 'Rozdział'.
        /// </summary>
        [UnitType(UnitType.HigherOrder)]
        [Description("Dział")]
        [CommonShared.Attributes.ElementName("dzial")]
        [NumberPattern("^(Dział|DZIAŁ)(\\s+)?(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})([0-9]+)?)(\\.)?")]
        [NumberFormat(IsPrefixDefault=true, Prefix="Dział", Postfix=".", IsRoman=true, AmendmentName="Dział", AmendmentShortName="dziale")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title }, Level = 3)]
        Section = 9,
        /// <summary>
        /// Rozdział, służy grupowaniu elementów 'Oddział'.
        /// </summary>
        [UnitType(UnitType.HigherOrder)]
        [Description("Rozdział")]
        [CommonShared.Attributes.ElementName("rozdzial")]
        [NumberPattern("^(Rozdział|ROZDZIAŁ)(\\s+)?(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})([0-9]+)?)(\\.)?")]
        [NumberFormat(IsPrefixDefault=true, Prefix="Rozdział", Postfix=".", AmendmentName="Rozdział", AmendmentShortName="rozdz.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section }, Level = 4)]
        Chapter = 10,
        /// <summary>
        /// Oddział, służy grupowaniu elementów 'Artykuł'.
        /// </summary>
        [UnitType(UnitType.HigherOrder)]
        [Description("Oddział")]
        [CommonShared.Attributes.ElementName("oddzial")]
        [NumberPattern("^(Oddział|ODDZIAŁ)(\\s+)?(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})([0-9]+)?)(\\.)?")]
        [NumberFormat(IsPrefixDefault=true, Prefix="Oddział", Postfix=".", AmendmentName="Oddział", AmendmentShortName="oddziale")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter }, Level = 5)]
        SubChapter = 11,
        /// <summary>
        /// Artykuł, służy grupowaniu elementów 'Paragraf'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Artykuł")]
        [CommonShared.Attributes.ElementName("artykul")]
        [NumberPattern("(^(Art|art)\\.\\s?(?<nr>[0-9]+\\w?)\\.?)")]
        [NumberFormat(Prefix="Art.", Postfix=".", AmendmentName="art.", AmendmentShortName="art.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter }, Level = 7)]
        Article = 12,
        /// <summary>
        /// Paragraf, służy grupowaniu elementów 'Ustęp'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Paragraf")]
        [CommonShared.Attributes.ElementName("paragraf")]
        [NumberPattern("(^\\§\\s?(?<nr>[0-9]+\\w?)\\.?)")]
        [NumberFormat(Prefix = "§", Postfix = ".", AmendmentName = "§", AmendmentShortName = "§")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article }, Level = 8)]
        Paragraph = 13,
        /// <summary>
        /// Ustęp, służy grupowaniu elementów 'Punkt'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Ustęp")]
        [CommonShared.Attributes.ElementName("ustep")]
        [NumberPattern("(^(?<nr>[0-9]+\\w?)(\\.))(\\s|\\()")]
        [NumberFormat(Postfix=".", AmendmentName="ust.", AmendmentShortName="ust.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph }, Level = 9)]
        SubParagraph = 14,
        /// <summary>
        /// Punkt, służy grupowaniu elementów 'Litera'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Punkt")]
        [CommonShared.Attributes.ElementName("punkt")]
        [NumberPattern("(^(?<nr>[0-9]+\\w?)(\\)))(\\s|\\()")]
        [NumberFormat(Postfix=")", AmendmentName="pkt.", AmendmentShortName="pkt.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph }, Level = 10)]
        Point = 15,
        /// <summary>
        /// Litera, służy grupowaniu elementów 'Tiret'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Litera")]
        [CommonShared.Attributes.ElementName("litera")]
        [NumberPattern("(^(?<nr>[a-z]+\\w?)(\\)))(\\s|\\()")]
        [NumberFormat(Postfix=")", AmendmentName="lit.", AmendmentShortName="lit.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph, LegalActUnit.Point }, Level = 11)]
        Letter = 16,
        /// <summary>
        /// Tiret, służy grupowaniu elementów 'Podwójne tiret'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Tiret")]
        [CommonShared.Attributes.ElementName("tiret")]
        [NumberPattern("(^(-|–|−))(?!(-|–|−))")]
        [NumberFormat(Value = "–", AmendmentName = "tiret", AmendmentShortName = "tir.")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph, LegalActUnit.Point, LegalActUnit.Letter }, Level = 12)]
        Dash = 17,
        /// <summary>
        /// Podwójne tiret, służy grupowaniu elementów 'Część wspólna'.
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Podwójne tiret")]
        [CommonShared.Attributes.ElementName("podwojne-tiret")]
        [NumberPattern("(^--)|(^––)|(^−−)|(^－)")]
        [NumberFormat(Value="––", AmendmentName="podwójne tiret", AmendmentShortName="podwójne tiret")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Dash }, Level = 13)]
        DoubleDash = 18,
        /// <summary>
        /// Część wspólna - jednostka redakcyjna służąca od sparsowania dokumentu
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Część wspólna")]
        [CommonShared.Attributes.ElementName("czesc-wspolna")]
        [NumberFormat(Value="–", AmendmentName="część wspólna", AmendmentShortName="część wspólna")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachmentInDocumentText, LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph, LegalActUnit.Point, LegalActUnit.Letter, LegalActUnit.Dash, LegalActUnit.DoubleDash }, Level = 14)]
        CommonPart = 19,
        /// <summary>
        /// Hiperłącze
        /// </summary>
        [Description("Hiperłącze")]
        [CommonShared.Attributes.ElementName("link")]
        [CommonShared.Attributes.Visible(false)]
        Link = 20,
        /// <summary>
        /// Obraz
        /// </summary>
        [Description("Obraz")]
        [CommonShared.Attributes.ElementName("link")]
        [CommonShared.Attributes.Visible(false)]
        Image = 21,
        /// <summary>
        /// Załączniki
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Załączniki")]
        [CommonShared.Attributes.ElementName("zalaczniki")]
        [NumberPattern("^Załączniki")]
        [CorrectParents(new LegalActUnit[] { }, Level = -1)]
        Attachments = 22,
        /// <summary>
        /// Załącznik
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Załącznik")]
        [CommonShared.Attributes.ElementName("zalacznik")]
        [NumberPattern(
            "^Załącznik\\s(Nr|nr)\\s(?<nr>[0-9]+([a-z]+)?)",
            "^Załącznik\\sdo\\s",
            "^Załącznik($|(\\sdo\\s))")]
        [NumberFormat(IsPrefixDefault=true, Prefix = "Załącznik nr", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        Attachment = 23,

        /// <summary>
        /// Załącznik binarny
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Zalacznik binarny")]
        [CommonShared.Attributes.ElementName("zalacznik_bin")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        BinaryAttachment = 24,

        /// <summary>
        /// Załącznik typu "wyspa"
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Załącznik typu 'Wyspa'")]
        [CommonShared.Attributes.ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        IslandAttachment = 25,

        /// <summary>
        /// Załącznik typu "arkusz"
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Załącznik typu 'Arkusz'")]
        [CommonShared.Attributes.ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        SpreadsheetAttachment = 26,

        /// <summary>
        /// Uzasadnienie w załączniku
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Uzasadnienie w załączniku")]
        [CommonShared.Attributes.ElementName("uzasadnienie-zalacznik")]
        [NumberPattern("^(Uzasadnienie|UZASADNIENIE)(\\s+)?$")]
        [NumberFormat(AmendmentName = "Uzasadnienie", AmendmentShortName = "uzasadnieniu")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        JustificationAttachment = 27,

        /// <summary>
        /// Uzasadnienie
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Uzasadnienie")]
        [CommonShared.Attributes.ElementName("uzasadnienie")]
        [NumberFormat(AmendmentName = "Uzasadnienie", AmendmentShortName = "uzasadnieniu")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        JustificationAttachmentInDocumentText = 28,

        /// <summary>
        /// Ocena skutków regulacji
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("Ocena skutków regulacji")]
        [CommonShared.Attributes.ElementName("zalacznik")]
        [NumberFormat(IsPrefixDefault = true, Postfix = ".", AmendmentName = "Załącznik", AmendmentShortName = "załączniku")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        OsrAttachment = 29,

        /// <summary>
        /// Ocena skutków regulacji
        /// </summary>
        [UnitType(UnitType.Redactional)]
        [Description("OSR")]
        [CommonShared.Attributes.ElementName("osr")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        OsrAttachmentInDocumentText = 30,

        /// <summary>
        /// Tekst 'Załączniki do...'
        /// </summary>
        [UnitType(UnitType.Content)]
        [Description("Tekst 'Załączniki do...'")]
        [CommonShared.Attributes.ElementName("tekst-zalaczniki")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachments }, Level = 0)]
        TextAttachments = 31,

        /// <summary>
        /// Nazwa załącznika
        /// </summary>
        [UnitType(UnitType.Content)]
        [Description("Nazwa załącznika")]
        [CommonShared.Attributes.ElementName("do-aktu")]
        AttachmentName = 32,

        /// <summary>
        /// Tytuł
        /// </summary>
        [Description("Tytuł")]
        [CommonShared.Attributes.ElementName("tytul")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.DocumentMark }, Level = 8)]
        Heading = 33,
        /// <summary>
        /// Śródtytuł
        /// </summary>
        [Description("Śródtytuł")]
        [CommonShared.Attributes.ElementName("srodtytul")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.DocumentMark }, Level = 8)]
        Subheading = 34,
        /// <summary>
        /// Tabela
        /// </summary>
        [Description("Tabela")]
        [CommonShared.Attributes.ElementName("tabela-word")]
        [NumberFormat(AmendmentName = "Tabela", AmendmentShortName = "tabeli")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph, LegalActUnit.Point, LegalActUnit.Letter, LegalActUnit.Dash, LegalActUnit.LegalBasis }, Level = 100)]
        Table = 35,
        /// <summary>
        /// Wiersz
        /// </summary>
        [Description("Wiersz")]
        [CommonShared.Attributes.ElementName("wiersz")]
        [CommonShared.Attributes.Visible(false)]
        Row = 36,
        /// <summary>
        /// Komórka
        /// </summary>
        [Description("Komórka")]
        [CommonShared.Attributes.ElementName("komorka")]
        [CommonShared.Attributes.Visible(false)]
        Cell = 37,
        /// <summary>
        /// Kolumny
        /// </summary>
        [Description("Kolumny")]
        [CommonShared.Attributes.ElementName("kolumny-podzial")]
        [CommonShared.Attributes.Visible(false)]
        Columns = 38,
        /// <summary>
        /// Kolumna
        /// </summary>
        [Description("Kolumna")]
        [CommonShared.Attributes.ElementName("kolumna-szerokosc")]
        [CommonShared.Attributes.Visible(false)]
        Column = 39,
        /// <summary>
        /// Podpisy
        /// </summary>
        [Description("Podpisy")]
        [CommonShared.Attributes.ElementName("podpisy")]
        Signatures = 40,
        /// <summary>
        /// Podpis
        /// </summary>
        [Description("Podpis")]
        [CommonShared.Attributes.ElementName("podpis")]
        Signature = 41,
        /// <summary>
        /// Kontrasygnata
        /// </summary>
        [Description("Kontrasygnata")]
        [CommonShared.Attributes.ElementName("kontrasygnata")]
        CounterSignature = 42,
        /// <summary>
        /// W porozumieniu
        /// </summary>
        [Description("W porozumieniu")]
        [CommonShared.Attributes.ElementName("w-porozumieniu")]
        SignatureInAgreement = 43,
        /// <summary>
        /// Za zgodność z oryginałem
        /// </summary>
        [Description("Za zgodność z oryginałem")]
        [CommonShared.Attributes.ElementName("zgodnosc-z-oryginalem")]
        SignatureTuBeTrue = 44,
        /// <summary>
        /// Organ kolegialny
        /// </summary>
        [Description("Organ kolegialny")]
        [CommonShared.Attributes.ElementName("organ-poswiadczajacy")]
        SignatureCertifyingEntity = 45,
        /// <summary>
        /// Cytowanie
        /// </summary>
        [Description("Cytowanie")]
        [CommonShared.Attributes.ElementName("cytowanie")]
        Quotation = 46,
        /// <summary>
        /// Cytuj
        /// </summary>
        [Description("Cytuj")]
        [CommonShared.Attributes.ElementName("cytuj")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph, LegalActUnit.Point, LegalActUnit.Letter, LegalActUnit.Dash, LegalActUnit.LegalBasis }, Level = 100)]
        Citation = 47,
        /// <summary>
        /// Zmiana
        /// </summary>
        [Description("Zmiana")]
        [CommonShared.Attributes.ElementName("zmiana")]
        Amendment = 48,
        /// <summary>
        /// Zmiana do zmiany
        /// </summary>
        [Description("Zmiana do zmiany")]
        [CommonShared.Attributes.ElementName("zmiana-do-zmiany")]
        AmendmentChange = 49,
        /// <summary>
        /// Przypis
        /// </summary>
        [Description("Przypis")]
        [CommonShared.Attributes.ElementName("przypis")]
        [CommonShared.Attributes.Visible(false)]
        [NumberFormat(Postfix = ")")]
        Footnote = 50,
        /// <summary>
        /// Treść przypisów
        /// </summary>
        [Description("Treść przypisów")]
        [CommonShared.Attributes.ElementName("tresc-przypisow")]
        FootnotesContent = 51,
        /// <summary>
        /// Treść przypisu
        /// </summary>
        [Description("Treść przypisu")]
        [CommonShared.Attributes.ElementName("tresc-przypisu")]
        FootnoteContent = 52,
        /// <summary>
        /// Wielka litera
        /// </summary>
        [Description("Wielka litera")]
        [CommonShared.Attributes.ElementName("wielka-litera")]
        [NumberPattern("(^(?<nr>[A-Z]+)([\\.\\)]))\\s")]
        [NumberFormat(Postfix=".", AmendmentName="lit.", AmendmentShortName="lit.")]
        CapitalLetter = 53,
        /// <summary>
        /// Cyfra rzymska
        /// </summary>
        [Description("Cyfra rzymska")]
        [CommonShared.Attributes.ElementName("cyfra-rzymska")]
        [NumberPattern("(^(?<nr>M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))(\\.))\\s")]
        [NumberFormat(Postfix=".", AmendmentName="cyfra rzymska", AmendmentShortName="cyf. rz.")]
        RomanNumeral = 54,
        /// <summary>
        /// Akapit
        /// </summary>
        [Description("Akapit")]
        [CommonShared.Attributes.ElementName("akapit")]
        [NumberFormat(AmendmentName = "Akapit", AmendmentShortName = "akapicie")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.JustificationAttachment, LegalActUnit.Attachment, LegalActUnit.Part, LegalActUnit.Book, LegalActUnit.Title, LegalActUnit.Section, LegalActUnit.Chapter, LegalActUnit.SubChapter, LegalActUnit.Article, LegalActUnit.Paragraph, LegalActUnit.SubParagraph, LegalActUnit.Point, LegalActUnit.Letter, LegalActUnit.Dash, LegalActUnit.LegalBasis }, Level = 100)]
        Par = 55,
        /// <summary>
        /// Wiersz tekstu
        /// </summary>
        [Description("Wiersz tekstu")]
        [CommonShared.Attributes.ElementName("linia")]
        [CommonShared.Attributes.Visible(false)]
        ParRow = 56,
        /// <summary>
        /// Fragment
        /// </summary>
        [Description("Fragment")]
        [CommonShared.Attributes.ElementName("fragment")]
        [CommonShared.Attributes.Visible(false)]
        [NumberFormat(AmendmentName = "Fragment", AmendmentShortName = "fragmencie")]
        Run = 57,
        /// <summary>
        /// Nowa linia
        /// </summary>
        [Description("Nowa linia")]
        [CommonShared.Attributes.ElementName("nl")]
        [CommonShared.Attributes.Visible(false)]
        LineBreak = 58,
        /// <summary>
        /// Podział akapitu
        /// </summary>
        [Description("Podział akapitu")]
        [CommonShared.Attributes.ElementName("pb")]
        [CommonShared.Attributes.Visible(false)]
        ParagraphBreak = 59,
        /// <summary>
        /// Podział strony
        /// </summary>
        [Description("Podział strony")]
        [CommonShared.Attributes.ElementName("podzial-strony")]
        [CommonShared.Attributes.Visible(false)]
        PageBreak = 60,
        /// <summary>
        /// Podział sekcji
        /// </summary>
        [Description("Podział sekcji")]
        [CommonShared.Attributes.ElementName("podzial-sekcji")]
        [CommonShared.Attributes.Visible(false)]
        SectionBreak = 61,
        /// <summary>
        /// Informacje o sekcji
        /// </summary>
        [Description("Informacje o sekcji")]
        [CommonShared.Attributes.ElementName("informacje-o-sekcji")]
        [CommonShared.Attributes.Visible(false)]
        SectionInfo = 62,
        /// <summary>
        /// Podstawa prawna
        /// </summary>
        [Description("Podstawa prawna")]
        [CommonShared.Attributes.ElementName("podstawa-prawna")]
        [NumberPattern("(^(\\s+)?Na\\spodstawie)", "(^(\\s+)?Na(\\s+)podstawie)", "(^(\\s+)?\\tNa\\spodstawie)", "(^(\\s+)?Działając\\sna\\spodstawie)", "(^Porozumienie\\szawarto\\sna\\spodstawie)", "(^Porozumienie\\szawarte\\sna\\spodstawie)", "(^(\\s+)?W\\szwiązku\\sz\\s(art\\.|\\§))", "(^(\\s+)?Zgodnie\\sz\\s(art\\.|\\§))")]
        [NumberFormat(AmendmentName = "Podstawa prawna", AmendmentShortName = "podstawie prawnej")]
        [CorrectParents(new LegalActUnit[] { LegalActUnit.Attachment }, Level = -1)]
        LegalBasis = 63,
        /// <summary>
        /// Tabulator
        /// </summary>
        [Description("Tabulator")]
        [CommonShared.Attributes.ElementName("tab")]
        [CommonShared.Attributes.Visible(false)]
        Tab = 64,
        /// <summary>
        /// Notatki Legislatora
        /// </summary>
        [Description("Notatki Legislatora")]
        [CommonShared.Attributes.ElementName("notatki-legislatora")]
        LegislatorNotes = 65,
        /// <summary>
        /// Sankcja karna
        /// </summary>
        [Description("Sankcja karna")]
        [CommonShared.Attributes.ElementName("sankcja-karna")]
        CriminalSanction = 66,
        /// <summary>
        /// Wzór matematyczny, fizyczny lub chemiczny
        /// </summary>
        [Description("Wzór mat. (fiz. lub chem.) ")]
        [CommonShared.Attributes.ElementName("wzor")]
        MathFormula = 67,

        /// <summary>
        /// Notka projektu
        /// </summary>
        [Description("Notka projektu")]
        [CommonShared.Attributes.ElementName("notka-projektu")]
        Project = 68,
        /// <summary>
        /// Nazwa organu wydającego w porozumieniu
        /// </summary>
        [Description("Nazwa organu w porozumieniu")]
        [CommonShared.Attributes.ElementName("nazwa-organu-w-porozumieniu")]
        AuthorNameInAgreement = 69,

        /// <summary>
        /// Nazwa organu wydającego
        /// </summary>
        [Description("Nazwa organu wydającego")]
        [CommonShared.Attributes.ElementName("nazwa-organu-wydajacego")]
        AuthorName = 70,

        /// <summary>
        /// Sekcja w porozumieniu
        /// </summary>
        [Description("Tekst w porozumieniu")]
        [CommonShared.Attributes.ElementName("tekst-w-porozumieniu")]
        TextInAgreement = 71,

        // The units the Word add-in's model (037, 097, 104, 108) names and the ones above do not hold. Its other names
        // are those above under another name (Tiret is Dash, Osr is OsrAttachmentInDocumentText, ...): its callers use
        // these.
        [Description("Załącznik do załącznika")]
        [CommonShared.Attributes.ElementName("zalacznik-zagniezdzony")]
        NestedAttachment = 72,
        /// <summary>
        /// PointFragment, like every member from NestedAttachment to SignsList, carries only a
        /// Description and an ElementName: no UnitType, NumberPattern, NumberFormat, CorrectParents
        /// or Visible. Its names build on Point's own ('Punkt', 'punkt'). Point's pattern
        /// '(^(?&lt;nr&gt;[0-9]+\w?)(\)))(\s|\()' gives nr '2' for '2) tekst'. '2. tekst' fails
        /// there and matches SubParagraph's pattern instead, which wants a dot. The value 73 is
        /// written out, so reordering members leaves it unchanged, while editing the number changes
        /// what (int)LegalActUnit.PointFragment yields and which member the integer 73 converts to.
        /// </summary>
        [Description("Fragment punktu")]
        [CommonShared.Attributes.ElementName("fragment-punktu")]
        PointFragment = 73,
        /// <summary>
        /// LetterFragment's names build on Letter's ('Litera', 'litera'). Letter's pattern
        /// '(^(?&lt;nr&gt;[a-z]+\w?)(\)))(\s|\()' takes lowercase letters before ')': 'b) tekst'
        /// gives nr 'b', and 'aa) tekst' gives 'aa', since [a-z]+ takes both letters and \w? then
        /// matches nothing. Capitals fail there. 'B. tekst' fits CapitalLetter's pattern, which
        /// accepts '.' or ')' after [A-Z]+ and gives nr 'B'. 'c) tekst' does not match Point, whose
        /// nr has to start with a digit. This member states no NumberFormat, unlike Letter with its
        /// ')' postfix and the amendment names 'lit.'.
        /// </summary>
        [Description("Fragment litery")]
        [CommonShared.Attributes.ElementName("fragment-litery")]
        LetterFragment = 74,
        /// <summary>
        /// IndentFragment's Description and element name use the word 'tiret', which is Dash's
        /// Description, while the member name itself says Indent. Dash's pattern
        /// '(^(-|–|−))(?!(-|–|−))' accepts one leading hyphen, en dash or minus sign only when the
        /// next character is none of these three: '– tekst' matches, but '–– tekst' fails at the
        /// lookahead, and DoubleDash's alternative '^––' matches it instead. Dash's NumberFormat
        /// gives the en dash as its Value and 'tiret' and 'tir.' as amendment names; this member
        /// declares no format, pattern or parents.
        /// </summary>
        [Description("Fragment tiret")]
        [CommonShared.Attributes.ElementName("fragment-tiret")]
        IndentFragment = 75,
        /// <summary>
        /// DoubleIndentFragment's Description 'Fragment podwójnego tiret' builds on DoubleDash's
        /// 'Podwójne tiret'. DoubleDash's pattern '(^--)|(^––)|(^−−)|(^－)' matches two equal dashes
        /// of one kind at the start, or one fullwidth hyphen-minus. A mixed pair such as '-–' fits
        /// none of the alternatives, and its first dash also fails Dash's lookahead, because a dash
        /// follows it. DoubleDash's CorrectParents allows only Dash, at Level 13. Of all the parent
        /// lists, only CommonPart's, at Level 14, names DoubleDash. This member states no parents
        /// or level of its own.
        /// </summary>
        [Description("Fragment podwójnego tiret")]
        [CommonShared.Attributes.ElementName("fragment-podwojnego-tiret")]
        DoubleIndentFragment = 76,
        /// <summary>
        /// AddressingData ('Dane adresata') has no UnitType, so it sits outside the Mark,
        /// HigherOrder, Redactional and Content kinds given elsewhere, as do Signatures, Quotation,
        /// Amendment and Footnote. Its element name 'dane-adresata' appears on no other member, so
        /// mapping the element name back to a member gives only this one. That does not hold for
        /// every element name: 'zalacznik' is carried by Attachment, IslandAttachment,
        /// SpreadsheetAttachment and OsrAttachment, and BinaryAttachment uses 'zalacznik_bin'. A
        /// member added with a name already in use therefore shares it with the others rather than
        /// replacing them.
        /// </summary>
        [Description("Dane adresata")]
        [CommonShared.Attributes.ElementName("dane-adresata")]
        AddressingData = 77,
        /// <summary>
        /// The element name 'informacja-komisji' here is the Description 'Informacja komisji' in
        /// lowercase, with a hyphen in place of the space. That is not a rule of the enum. Title
        /// uses 'tyt' for 'Tytuł', Heading uses 'tytul', Table uses 'tabela-word' for 'Tabela', and
        /// OsrAttachmentInDocumentText pairs 'OSR' with 'osr' while OsrAttachment uses 'zalacznik'.
        /// So neither value can be computed from the other, and each has to be written out on every
        /// new member. The Description is Polish display text, and changing it leaves ElementName
        /// unchanged.
        /// </summary>
        [Description("Informacja komisji")]
        [CommonShared.Attributes.ElementName("informacja-komisji")]
        CommissionInfo = 78,
        /// <summary>
        /// MinisterData ('Dane ministra') declares no pattern, unlike DocumentAuthor. That pattern
        /// is matched with IgnoreCase and, anchored by '^', puts the whole text in group autor when
        /// it starts with one of its listed nouns and a whitespace. 'Zarządu Powiatu' gives autor
        /// 'Zarządu Powiatu', and 'MINISTRA' followed by a space and a name matches through the
        /// 'ministra' alternative. 'Minister' followed by a name fails, since only the form
        /// 'ministra' is listed and its seventh letter 'r' differs from 'e'. A text with the noun
        /// in mid-sentence fails too.
        /// </summary>
        [Description("Dane ministra")]
        [CommonShared.Attributes.ElementName("dane-ministra")]
        MinisterData = 79,
        /// <summary>
        /// The element name 'obszar-wizualizacji-znaku-dzwiekowego' is the Description in lowercase
        /// with hyphens and with 'ź' written as 'z'. Every ElementName in the enum uses only
        /// lowercase ASCII letters and hyphens, apart from the underscore in 'zalacznik_bin'.
        /// Descriptions, by contrast, keep Polish letters ('Księga' against 'ksiega', 'Część
        /// wspólna' against 'czesc-wspolna'). This member carries no Visible attribute, unlike
        /// Link, Image, Row, Cell, Tab and the break members, which carry Visible(false). It states
        /// no parents, level or numbering either.
        /// </summary>
        [Description("Obszar wizualizacji znaku dźwiękowego")]
        [CommonShared.Attributes.ElementName("obszar-wizualizacji-znaku-dzwiekowego")]
        AreaOfSoundMarkerVisualisation = 80,
        /// <summary>
        /// Preamble ('Preambuła', 'preambula') declares no pattern. LegalBasis declares eight, each
        /// anchored at the start and mostly allowing leading whitespace. 'Na podstawie art. 18'
        /// matches the first, and 'Działając na podstawie' the fourth. 'W związku z art. 5' matches
        /// the seventh, which needs 'art.' or '§' after 'z', so 'W związku z ustawą' matches none.
        /// LegalBasis's CorrectParents names only Attachment, at Level -1, the level Attachments
        /// also has. Preamble itself states no parents or level.
        /// </summary>
        [Description("Preambuła")]
        [CommonShared.Attributes.ElementName("preambula")]
        Preamble = 81,
        /// <summary>
        /// WordSection, Description and element name 'Sekcja'/'sekcja', is a separate member from
        /// Section. Section is the 'Dział' unit with element 'dzial', kind HigherOrder and Level 3,
        /// and it takes Roman or Arabic numbers through its pattern. WordSection is also distinct
        /// from SectionBreak ('podzial-sekcji') and SectionInfo ('informacje-o-sekcji'), both of
        /// which carry Visible(false) while this member does not. So text that mentions 'sekcja'
        /// and the member named Section refer to different values: Section is 9 and WordSection is
        /// 82.
        /// </summary>
        [Description("Sekcja")]
        [CommonShared.Attributes.ElementName("sekcja")]
        WordSection = 82,
        /// <summary>
        /// LawAct ('Ustawa', 'ustawa') appears in no member's CorrectParents list, so nothing here
        /// places any unit under it. Only two lists are empty: DocumentMark's, at Level 0, and
        /// Attachments', at Level -1. Part, the highest systematising unit, names only
        /// JustificationAttachmentInDocumentText, JustificationAttachment and Attachment as
        /// parents. Each unit from Book to CommonPart then adds the unit or units above it to that
        /// same set. Chapter, for example, allows Part, Book, Title and Section as well as the
        /// three attachment-related units.
        /// </summary>
        [Description("Ustawa")]
        [CommonShared.Attributes.ElementName("ustawa")]
        LawAct = 83,
        /// <summary>
        /// SignsList is the last member and has value 84. It has no trailing comma, so a member
        /// added after it needs one. The values run from 0 to 84 with no gaps or repeats, so
        /// Enum.GetValues returns 85 members and every integer in that range converts to a named
        /// member. Its Description 'Wyliczenie' and its element name 'lista-znakow' use different
        /// words, so a search by one will not find the other. Like the members before it, it
        /// declares no pattern, format, parents or visibility.
        /// </summary>
        [Description("Wyliczenie")]
        [CommonShared.Attributes.ElementName("lista-znakow")]
        SignsList = 84
    }
}
