/*
 * Holds the XML attribute names of the legal act format as string constants, grouped in one small
 * static class per attribute. Some classes hold more than one name: an older spelling, a parent
 * reference, or a longer or previous form of the same attribute.
 */
using System;

namespace Solmeren.Common.LegalActXml
{
    public static class AuthorAttribute
    {
        public const string Name = "autor";
    }

    public static class AuthorInitialsAttribute
    {
        public const string Name = "inicjaly";
    }

    public static class AuthorizationAttribute
    {
        public const string Name = "z-upowaznienia";
    }

    public static class ContentAttribute
    {
        public const string Name = "tresc";
    }

    public static class DataAttribute
    {
        public const string Name = "data";
    }

    public static class DepartmentAttribute
    {
        public const string Name = "organ";
    }

    public static class DutyAttribute
    {
        public const string Name = "funkcja";
    }

    public static class EdgeWidthAttribute
    {
        public const string Name = "szerokosc-krawedzi";
    }

    public static class FirstNameAttribute
    {
        public const string Name = "imie";
    }

    public static class FootnoteAttribute
    {
        public const string Name = "przypis";
        /// <summary>
        /// Older spelling of the footnote attribute name. The same string is the XmlEnum name of
        /// ReferenceToLaw in FootnoteLinkType and LinkTypeValues, so one text carries both
        /// meanings.
        /// </summary>
        public const string OldName = "przepis";
    }

    public static class FootnoteIdAttribute
    {
        public const string Name = "przypis-id";
        /// <summary>
        /// Older form of the footnote id name, matching FootnoteAttribute.OldName.
        /// </summary>
        public const string OldName = "przepis-id";
    }

    public static class GuidAttribute
    {
        public const string Name = "guid";
        /// <summary>
        /// Name of the attribute holding the guid of the parent element, beside the element's own
        /// guid under Name.
        /// </summary>
        public const string ParentName = "parent-guid";
    }

    public static class HashAttribute
    {
        public const string Name = "hash";
    }

    public static class HeightAttribute
    {
        public const string Name = "wysokosc";
        /// <summary>
        /// Name of the attribute saying how the height in wysokosc is read. Its values are the
        /// Type_ constants below.
        /// </summary>
        public const string Type = "wysokosc-typ";

        /// <summary>
        /// These strings equal the Description texts of HeightValues Auto, Exact and AtLeast. That
        /// enum's XmlEnum names are auto, dokladnie and co-najmniej, so only auto is the same in
        /// both.
        /// </summary>
        public const string Type_Auto = "auto";
        public const string Type_Exact = "exact";
        public const string Type_atLeast = "atLeast";
    }

    public static class IdAttribute
    {
        public const string Name = "id";
    }

    public static class IndentationAttribute
    {
        public const string Name = "odleglosc-akapitu";
    }

    public static class LastNameAttribute
    {
        public const string Name = "nazwisko";
    }

    public static class LegalActIdAttribute
    {
        public const string Name = "id-aktu";
    }

    public static class LegalActNumberAttribute
    {
        /// <summary>
        /// Same string as NumberAttribute.LongName, so these two constants name one attribute.
        /// </summary>
        public const string Name = "numer";
    }

    public static class LegalActStatusAttribute
    {
        public const string Name = "status-aktu";
    }

    public static class LegalBaseAttribute
    {
        public const string Name = "podstawa-prawna";
    }

    public static class LegislativeBodyAttribute
    {
        public const string Name = "organ-wydajacy";
    }

    public static class LegislativeBodyNominativeAttribute
    {
        public const string NameInsideLegislativeBody = "w-mianowniku";
        public const string NameInsideMark = "organ-wydajacy-m";
    }

    public static class MergeHorizontalAttribute
    {
        public const string Name = "scal-poziomo";
    }

    public static class MimeTypeAttribute
    {
        public const string Name = "mime";
    }

    public static class NameAttribute
    {
        public const string Name = "nazwa";
    }

    public static class NumberAttribute
    {
        /// <summary>
        /// Short name of the number attribute. LongName gives the full spelling, and PreviousName
        /// the attribute for a former number.
        /// </summary>
        public const string Name = "nr";
        public const string LongName = "numer";
        public const string PreviousName = "poprzedni-numer";
    }

    public static class OidAttribute
    {
        public const string Name = "oid";
    }

    public static class ParagraphIndexAttribute
    {
        public const string Name = "par";
    }

    public static class PathAttribute
    {
        public const string Name = "sciezka";
    }

    public static class PlaceOfAgreementAttribute
    {
        public const string Name = "miejsce-zawarcia";
    }

    public static class PositionAttribute
    {
        public const string Name = "pozycja";
    }

    public static class RedactionTitleAttribute
    {
        public const string Name = "tytul-odredakcyjny";
    }

    public static class ReferenceAttribute
    {
        public const string Name = "ref";
    }

    public static class RtfAttribute
    {
        public const string Name = "rtf";
    }

    public static class SignaturesAttribute
    {
        public const string Name = "podpisy";
    }

    public static class StatusAttribute
    {
        public const string Name = "status";
    }

    public static class SubNumberAttribute
    {
        public const string Name = "nr-indeks-gorny";
    }

    public static class SymbolCharAttribute
    {
        public const string Name = "znak";
    }

    public static class SymbolFontNameAttribute
    {
        public const string Name = "czcionka";
        /// <summary>
        /// Longer alternative name for the font attribute in Name.
        /// </summary>
        public const string LongName = "rodzaj-czcionki";
    }

    /// <summary>
    /// This class and the two after it name the table cell formatting attributes for font size and
    /// for space after and before.
    /// </summary>
    public static class TableCellFontSizeAttribute
    {
        public const string Name = "rozmiar-czcionki";
    }

    public static class TableCellSpaceAfterAttribute
    {
        public const string Name = "odstep-po";
    }

    public static class TableCellSpaceBeforeAttribute
    {
        public const string Name = "odstep-przed";
    }

    public static class TargetAttribute
    {
        public const string Name = "cel";
    }

    public static class TypeDesciptionAttribute
    {
        public const string Name = "opis-typu";
    }

    public static class WidthAttribute
    {
        public const string Name = "szerokosc";
    }
}
