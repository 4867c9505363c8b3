/*
 * Enumerates the kinds of element a recognized legal act is broken into: metadata such as title,
 * date, number and journal, structural units from part and chapter down to article, point, letter
 * and five dash members, attachments, and judgment parts. Every member except Empty carries a
 * Display attribute whose Name is an upper-case key and whose ShortName is a lower-case, mostly
 * Polish label.
 */
using System.ComponentModel.DataAnnotations;

namespace Solmeren.Recognition.Shared.Enumerations;

/// <summary>
/// Every member has an explicit value, running without gaps from -1 to 53, so reordering lines
/// changes no number; default(LegalActElementType) is Unrecognized (0), not Empty.
/// </summary>
public enum LegalActElementType
{
    /// <summary>
    /// Empty is the only negative value and the only member with no Display attribute, so code
    /// reading Name or ShortName through that attribute has nothing to read for it.
    /// </summary>
    Empty = -1,
    /// <summary>
    /// UnitMarkHelper.GetElementTypeFromTextAndCorrectUnitValue returns this when none of its
    /// article, paragraph, subparagraph, point or letter patterns match.
    /// </summary>
    [Display(Name = "UNRECOGNIZED", ShortName = "nierozpoznany")]
    Unrecognized = 0,
    [Display(Name = "ATTACHMENTS", ShortName = "załączniki")]
    Attachments = 1,
    [Display(Name = "LEGAL_BASIS", ShortName = "podstawa-prawna")]
    LegalBasis = 2,
    [Display(Name = "ACT_CONTENT", ShortName = "treść-aktu")]
    ActContent = 3,
    [Display(Name = "METRIC", ShortName = "metryka")]
    Metric = 4,
    [Display(Name = "LEGAL_ACT_TYPE", ShortName = "typ-aktu")]
    LegalActType = 5,
    /// <summary>
    /// The key is DOCUMENT_NUMBER rather than the member name, and it equals
    /// PatternGroups.DOCUMENT_NUMBER; several other Names here, such as TITLE, DATE and IMG,
    /// likewise equal PatternGroups constants.
    /// </summary>
    [Display(Name = "DOCUMENT_NUMBER", ShortName = "numer")]
    LegalActNumber = 6,
    [Display(Name = "LEGISLATIVE_BODY", ShortName = "organ-wydający")]
    LegislativeBody = 7,
    /// <summary>
    /// LegalActTitle and Title share the ShortName tytuł and differ only in Name, TITLE versus
    /// TYTUL.
    /// </summary>
    [Display(Name = "TITLE", ShortName = "tytuł")]
    LegalActTitle = 8,
    [Display(Name = "DATE", ShortName = "data")]
    LegalActDate = 9,
    [Display(Name = "PUBLISHER", ShortName = "podpis")]
    Publisher = 10,
    [Display(Name = "PARAGRAPH", ShortName = "paragraph")]
    Paragraph = 11,
    [Display(Name = "SUBPARAGRAPH", ShortName = "ustęp")]
    SubParagraph = 12,
    [Display(Name = "UNIT_VALUE", ShortName = "numer-jednostki")]
    UnitValue = 13,
    [Display(Name = "UNIT_INTRODUCTION", ShortName = "wprowadzenie-do-wyliczenia")]
    UnitIntroduction = 14,
    [Display(Name = "POINT", ShortName = "punkt")]
    Point = 15,
    [Display(Name = "LETTER", ShortName = "litera")]
    Letter = 16,
    [Display(Name = "ARTICLE", ShortName = "artykuł")]
    Article = 17,
    [Display(Name = "REASON", ShortName = "uzasadnienie")]
    Reason = 18,
    [Display(Name = "ATTACHMENT_METRIC", ShortName = "metryka-załącznika")]
    AttachmentMetric = 19,
    [Display(Name = "ATTACHMENT_REF", ShortName = "ref-do-aktu")]
    AttachmentRef = 20,
    [Display(Name = "ATTACHMENT", ShortName = "załącznik")]
    Attachment = 21,
    [Display(Name = "ATTACHMENT_CONTENT", ShortName = "treść-załącznika")]
    AttachmentContent = 22,
    [Display(Name = "TABLE", ShortName = "tabela")]
    Table = 23,
    [Display(Name = "JOURNAL", ShortName = "publikacja")]
    LegalActJournal = 24,
    [Display(Name = "CONSOLIDATION_INFO", ShortName = "")]
    LegalActConsolidationTextInfo = 25,
    /// <summary>
    /// Part through Branch use Polish words without diacritics as Name and the same words with
    /// diacritics as ShortName.
    /// </summary>
    [Display(Name = "CZESC", ShortName = "część")]
    Part = 26,
    [Display(Name = "KSIEGA", ShortName = "księga")]
    Book = 27,
    [Display(Name = "TYTUL", ShortName = "tytuł")]
    Title = 28,
    [Display(Name = "DZIAL", ShortName = "dział")]
    Section = 29,
    [Display(Name = "ROZDZIAL", ShortName = "rozdział")]
    Chapter = 30,
    [Display(Name = "ODDZIAL", ShortName = "oddział")]
    Branch = 31,
    /// <summary>
    /// Dash, DoubleDash, TripleDash, QuadrupleDash and FifthDash are separate members with the
    /// non-consecutive values 32, 42, 47, 48 and 49, so a depth cannot be computed by adding to
    /// Dash.
    /// </summary>
    [Display(Name = "TIRET", ShortName = "tiret")]
    Dash = 32,
    [Display(Name = "CZESC_WSPOLNA", ShortName = "część-wspólna-wyliczenia")]
    CommonPart = 33,
    [Display(Name = "IMG", ShortName = "obrazek")]
    Image = 34,
    [Display(Name = "CITATION", ShortName = "cytowanie")]
    Citation = 35,
    [Display(Name = "PREAMBLE", ShortName = "preambuła")]
    Preamble = 36,
    [Display(Name = "FRAGMENT", ShortName = "fragment")]
    Fragment = 37,
    [Display(Name = "FORMULA_NOWELIZACYJNA", ShortName = "formuła nowelizacyjna")]
    AmendmentFormula = 38,
    [Display(Name = "COURT_COMPOSITION", ShortName = "skład-sądu")]
    CourtComposition = 39,
    [Display(Name = "JUDGMENT_SUBJECT_MATTER", ShortName = "sentencja-wyroku")]
    JudgmentSubjectMatter = 40,
    [Display(Name = "CONCLUSION", ShortName = "sentencja")]
    Conclusion = 41,
    [Display(Name = "PODWOJNE_TIRET", ShortName = "podwójne-tiret")]
    DoubleDash = 42,
    [Display(Name = "AKAPIT", ShortName = "akapit")]
    ParagraphText = 43,
    [Display(Name = "WIELKA_LITERA", ShortName = "wielka litera")]
    BigLetter = 44,
    [Display(Name = "CYFRA_RZYMSKA", ShortName = "cyfra-rzymska")]
    RomanNumber = 45,
    [Display(Name = "SRODTYTUL", ShortName = "śródtytuł")]
    UnderTheTitle = 46,
    [Display(Name = "POTROJNE_TIRET", ShortName = "potrójne-tiret")]
    TripleDash = 47,
    [Display(Name = "POCZWORNE_TIRET", ShortName = "poczwórne-tiret")]
    QuadrupleDash = 48,
    [Display(Name = "POPIATNE_TIRET", ShortName = "popiątne-tiret")]
    FifthDash = 49,
    /// <summary>
    /// The text of an introduction around its amendment formula and citations.
    /// </summary>
    [Display(Name = "AMENDMENT_FORMULA_COMMON", ShortName = "część-formuły-nowelizacyjnej")]
    IntroductionAmendmentFormulaCommon = 50,
    /// <summary>
    /// The introduction of a cited unit, taken as the new wording of a changed introduction.
    /// </summary>
    [Display(Name = "CHANGED_INFO", ShortName = "zmienione-wprowadzenie")]
    ChangedInfo = 51,
    [Display(Name = "STATUS", ShortName = "status")]
    Status = 52,
    [Display(Name = "ENDNOTES_CONTENT", ShortName = "treść-przypisów")]
    EndnotesContent = 53,
}
