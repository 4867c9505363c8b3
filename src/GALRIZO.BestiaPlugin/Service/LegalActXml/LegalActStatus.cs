/*
 * Attribute names for the legal-act XML, with one static class per attribute holding its name as a
 * const string, usually called Name. Several classes also hold a second, related name next to it.
 * Code that reads or writes an attribute refers to these constants instead of repeating the text.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
{
    public static class AuthorizationAttribute
    {
        public const string Name = "z-upowaznienia";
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
        /// OldName is a second spelling of the same attribute. Code that must accept either
        /// spelling has to check both constants.
        /// </summary>
        public const string OldName = "przepis";
    }

    public static class FootnoteIdAttribute
    {
        public const string Name = "przypis-id";
        /// <summary>
        /// Same pattern as FootnoteAttribute: a second spelling held in OldName next to Name.
        /// </summary>
        public const string OldName = "przepis-id";
    }

    public static class GuidAttribute
    {
        public const string Name = "guid";
        /// <summary>
        /// ParentName is a separate attribute name, the guid name with a "parent-" prefix.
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
        /// Holds the same text as NumberAttribute.LongName, so both constants produce the same
        /// attribute name.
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

    /// <summary>
    /// This class has no Name member; it holds two different constants instead.
    /// </summary>
    public static class LegislativeBodyNominativeAttribute
    {
        public const string NameInsideLegislativeBody = "w-mianowniku";
        public const string NameInsideMark = "organ-wydajacy-m";
    }

    public static class MergeHorizontalAttribute
    {
        public const string Name = "scal-poziomo";
    }

    public static class MergeVerticalAttribute
    {
        public const string Name = "scal-pionowo";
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
        public const string Name = "nr";
        /// <summary>
        /// LongName is the long form next to the short Name and equals
        /// LegalActNumberAttribute.Name.
        /// </summary>
        public const string LongName = "numer";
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

    public static class ReferenceAttribute
    {
        public const string Name = "ref";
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

    public static class TableCellFontSizeAttribute
    {
        public const string Name = "rozmiar-czcionki";
    }

    public static class TargetAttribute
    {
        public const string Name = "cel";
    }

    public static class TypeAttribute
    {
        public const string Name = "typ";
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
