/*
 * Translates recognised element types to and from plain-ASCII unit names, and from types to the
 * short marks of the separate XML unit type enum. Each method is a single switch on its argument
 * with no shared state, so calls can come in any order. The first two methods are near inverses,
 * but only the listed names survive a round trip: Unrecognized gives "akapit", which reads back as
 * ParagraphText, and Image gives "link", which also reads back as ParagraphText.
 */
using System.ComponentModel.DataAnnotations;

using Solmeren.Recognition.Shared.Enumerations;

using CommonShared.LegalActXmlBasics.Enums;
using CommonShared.LegalActXmlBasics.Extensions;

namespace Solmeren.Recognition.Shared.Extensions
{
    /// <summary>
    /// A new LegalActElementType value raises no error here when it is added to none of the
    /// switches. It just takes each method's fallback, so it must be added to every switch where it
    /// needs its own name or mark.
    /// </summary>
    public static class LegalActElementTypeExtension
    {
        /// <summary>
        /// Maps an element type to its unit name. Every type that is not listed, Unrecognized
        /// included, falls back to "akapit".
        /// </summary>
        public static string GetUnitNameByRecognizedElementType(this LegalActElementType elementType)
        {
            // These names are ASCII spellings kept apart from the Display short names, so Article
            // gives "artykul" while its short name is "artykuł". Title gives "tyt", but
            // LegalActTitle, which shares Title's short name, is unlisted and gives "akapit".
            return elementType switch
            {
                LegalActElementType.Article => "artykul",
                LegalActElementType.Attachment => "zalacznik",
                LegalActElementType.Attachments => "zalaczniki",
                LegalActElementType.Book => "ksiega",
                LegalActElementType.Branch => "oddzial",
                LegalActElementType.Chapter => "rozdzial",
                LegalActElementType.Letter => "litera",
                LegalActElementType.Paragraph => "paragraf",
                LegalActElementType.Part => "czesc",
                LegalActElementType.Point => "punkt",
                LegalActElementType.Section => "dzial",
                LegalActElementType.SubParagraph => "ustep",
                LegalActElementType.Table => "tabela-word",
                LegalActElementType.Title => "tyt",
                LegalActElementType.Dash => "tiret",
                LegalActElementType.CommonPart => "czesc-wspolna-wyliczenia",
                LegalActElementType.Image => "link",
                LegalActElementType.Citation => "cytowanie",
                LegalActElementType.Fragment => "fragment",
                LegalActElementType.AmendmentFormula => "formula-nowelizacyjna",
                _ => "akapit",
            };
        }

        /// <summary>
        /// Mostly the reverse of GetUnitNameByRecognizedElementType. "pauza" is also read as
        /// CommonPart, "link" is not mapped back to Image, and any unknown name, "akapit" included,
        /// gives ParagraphText. Matching is exact and case-sensitive.
        /// </summary>
        public static LegalActElementType GetRecognizedElementTypeByUnitName(this string elementName)
        {
            // A null name matches no constant pattern and reaches the discard, so it gives
            // ParagraphText rather than throwing. Names with diacritics, such as the Display short
            // name "artykuł", match nothing either and also give ParagraphText.
            return elementName switch
            {
                "artykul" => LegalActElementType.Article,
                "zalacznik" => LegalActElementType.Attachment,
                "zalaczniki" => LegalActElementType.Attachments,
                "ksiega" => LegalActElementType.Book,
                "oddzial" => LegalActElementType.Branch,
                "rozdzial" => LegalActElementType.Chapter,
                "litera" => LegalActElementType.Letter,
                "paragraf" => LegalActElementType.Paragraph,
                "czesc" => LegalActElementType.Part,
                "punkt" => LegalActElementType.Point,
                "dzial" => LegalActElementType.Section,
                "ustep" => LegalActElementType.SubParagraph,
                "tabela-word" => LegalActElementType.Table,
                "tyt" => LegalActElementType.Title,
                "tiret" => LegalActElementType.Dash,
                "czesc-wspolna-wyliczenia" or "pauza" => LegalActElementType.CommonPart,
                "cytowanie" => LegalActElementType.Citation,
                "fragment" => LegalActElementType.Fragment,
                "formula-nowelizacyjna" => LegalActElementType.AmendmentFormula,
                _ => LegalActElementType.ParagraphText,
            };
        }

        /// <summary>
        /// Gets the short mark from the matching LegalActXmlUnitType. DoubleDash has a mark here
        /// but no unit name above. Image, Fragment, AmendmentFormula and all unlisted types fall
        /// back to the ParagraphText mark.
        /// </summary>
        public static string GetUnitMarkByRecognizedElementType(this LegalActElementType elementType)
        {
            // Branch takes its mark from SubChapter, not from a unit type with its own name. The
            // fallback reads the short name of Par, so Empty, Unrecognized and ParagraphText all
            // share one mark.
            return elementType switch
            {
                LegalActElementType.Article => LegalActXmlUnitType.Article.GetShortName(),
                LegalActElementType.Attachment => LegalActXmlUnitType.Attachment.GetShortName(),
                LegalActElementType.Attachments => LegalActXmlUnitType.Attachments.GetShortName(),
                LegalActElementType.Book => LegalActXmlUnitType.Book.GetShortName(),
                LegalActElementType.Branch => LegalActXmlUnitType.SubChapter.GetShortName(),
                LegalActElementType.Chapter => LegalActXmlUnitType.Chapter.GetShortName(),
                LegalActElementType.Letter => LegalActXmlUnitType.Letter.GetShortName(),

                LegalActElementType.Paragraph => LegalActXmlUnitType.Paragraph.GetShortName(),

                LegalActElementType.Part => LegalActXmlUnitType.Part.GetShortName(),
                LegalActElementType.Point => LegalActXmlUnitType.Point.GetShortName(),
                LegalActElementType.Section => LegalActXmlUnitType.Section.GetShortName(),
                LegalActElementType.SubParagraph => LegalActXmlUnitType.SubParagraph.GetShortName(),
                LegalActElementType.Table => LegalActXmlUnitType.Table.GetShortName(),
                LegalActElementType.Title => LegalActXmlUnitType.Title.GetShortName(),
                LegalActElementType.Dash => LegalActXmlUnitType.Dash.GetShortName(),
                LegalActElementType.DoubleDash => LegalActXmlUnitType.DoubleDash.GetShortName(),
                LegalActElementType.CommonPart => LegalActXmlUnitType.CommonPart.GetShortName(),
                LegalActElementType.Citation => LegalActXmlUnitType.Citation.GetShortName(),
                _ => LegalActXmlUnitType.Par.GetShortName(),
            };
        }
    }
}
