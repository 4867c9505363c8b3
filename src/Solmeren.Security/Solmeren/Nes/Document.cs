/*
 * Describes the record as plain classes that XmlSerializer maps to XML. Each property becomes the
 * named element or attribute, written in declaration order. Nested element classes build subtrees
 * such as tworca, then podmiot, then instytucja, then adres. A List property marked XmlElement
 * writes one element per item with no wrapper element. A null list, string or nested element
 * writes nothing at all.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Solmeren.Nes
{
    /// <summary>
    /// The NES metadata record of one document ("dokument" in the NDAP namespace), as MetadataFile
    /// fills it and XmlConverter writes it into the package's metadane.xml. The identifier keeps
    /// the typidentyfikatora/wartoscId form of the package's own metadata, which names its working
    /// folder.
    /// </summary>
    [XmlRoot("dokument", Namespace = NAMESPACE)]
    public class Document
    {
        /// <summary>
        /// XmlConverter declares this as the default namespace; the nested element classes declare
        /// none, so their elements are written in it as well.
        /// </summary>
        public const string NAMESPACE = "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Each list item becomes its own identyfikator element directly under dokument.
        /// </summary>
        [XmlElement("identyfikator")]
        public List<Elements.IdentifierElement> Identifiers { get; set; }

        [XmlElement("tytul")]
        public List<Elements.TitleElement> Titles { get; set; }

        [XmlElement("data")]
        public List<Elements.DateElement> Dates { get; set; }

        [XmlElement("format")]
        public List<Elements.FormatElement> Formats { get; set; }

        [XmlElement("dostep")]
        public List<Elements.AccessElement> Access { get; set; }

        [XmlElement("typ")]
        public List<Elements.TypeElement> Types { get; set; }

        [XmlElement("grupowanie")]
        public List<Elements.GroupingElement> Groupings { get; set; }

        [XmlElement("tworca")]
        public List<Elements.AuthorElement> Authors { get; set; }

        [XmlElement("nadawca")]
        public List<Elements.SenderElement> Senders { get; set; }

        [XmlElement("relacja")]
        public List<Elements.RelationElement> Relations { get; set; }

        [XmlElement("status")]
        public List<Elements.StatusElement> Statuses { get; set; }

        [XmlElement("jezyk")]
        public List<Elements.LanguageElement> Languages { get; set; }

        [XmlElement("kwalifikacja")]
        public List<Elements.QualificationElement> Qualifications { get; set; }

        /// <summary>
        /// A single string written last, after every list, because serialization follows
        /// declaration order.
        /// </summary>
        [XmlElement("opis")]
        public string Description { get; set; }
    }
}

namespace Solmeren.Nes.Elements
{
    using Solmeren.Nes.Enumerations;

    public class IdentifierElement
    {
        [XmlElement("typidentyfikatora")]
        public string Type { get; set; }

        [XmlElement("wartoscId")]
        public string Value { get; set; }
    }

    public class TitleElement
    {
        [XmlElement("oryginalny")]
        public TitleWithLanguageCodeElement Original { get; set; }
    }

    /// <summary>
    /// The language code becomes the jezyk attribute and Value the element's text, so the original
    /// title is one element with an attribute and text.
    /// </summary>
    public class TitleWithLanguageCodeElement
    {
        [XmlAttribute("jezyk")]
        public LanguageCode Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The time is kept as text and written as given; no date format is applied here.
    /// </summary>
    public class DateElement
    {
        /// <summary>
        /// As a value type the enum is always written, even when never set, taking its default
        /// member.
        /// </summary>
        [XmlElement("typ")]
        public EventDateType Type { get; set; }

        [XmlElement("czas")]
        public string Date { get; set; }
    }

    public class FormatElement
    {
        [XmlElement("typ")]
        public string Type { get; set; }

        [XmlElement("specyfikacja")]
        public string Specification { get; set; }
    }

    public class AccessElement
    {
        [XmlElement("dostepnosc")]
        public AccessType Access { get; set; }

        [XmlElement("data")]
        public AccessDateElement Date { get; set; }
    }

    public class AccessDateElement
    {
        [XmlElement("typ")]
        public AccessDateType Type { get; set; }

        [XmlElement("czas")]
        public string Date { get; set; }
    }

    /// <summary>
    /// Kinds repeats rodzaj once per entry after the single klasa element.
    /// </summary>
    public class TypeElement
    {
        [XmlElement("klasa")]
        public string Class { get; set; }

        [XmlElement("rodzaj")]
        public List<string> Kinds { get; set; }
    }

    public class GroupingElement
    {
        [XmlElement("typ")]
        public string Type { get; set; }

        [XmlElement("kod")]
        public string Code { get; set; }

        [XmlElement("opis")]
        public string Description { get; set; }
    }

    /// <summary>
    /// Functions write one funkcja element each, ahead of the podmiot subject.
    /// </summary>
    public class AuthorElement
    {
        [XmlElement("funkcja")]
        public List<string> Functions { get; set; }

        [XmlElement("podmiot")]
        public SubjectElement Subject { get; set; }
    }

    public class SenderElement
    {
        [XmlElement("podmiot")]
        public SubjectElement Subject { get; set; }
    }

    /// <summary>
    /// Either child may be null and is then left out, so a subject can hold an institution, a
    /// person, or both.
    /// </summary>
    public class SubjectElement
    {
        [XmlElement("instytucja")]
        public InstitutionElement Institution { get; set; }

        [XmlElement("osoba")]
        public PersonElement Person { get; set; }
    }

    /// <summary>
    /// Identifiers and contacts are text elements typed by an attribute; several of each repeat in
    /// list order.
    /// </summary>
    public class InstitutionElement
    {
        [XmlElement("id")]
        public List<IdElement> Identifiers { get; set; }

        [XmlElement("nazwa")]
        public string Name { get; set; }

        [XmlElement("kontakt")]
        public List<ContactElement> Contacts { get; set; }

        [XmlElement("adres")]
        public List<AddressElement> Addresses { get; set; }
    }

    public class PersonElement
    {
        [XmlElement("nazwisko")]
        public string Surname { get; set; }
    }

    /// <summary>
    /// Type becomes the typ attribute and Value the text, giving one id element per identifier.
    /// </summary>
    public class IdElement
    {
        [XmlAttribute("typ")]
        public string Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    public class ContactElement
    {
        [XmlAttribute("typ")]
        public string Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Country is an enum and is always written; every other part is a string that is dropped when
    /// null, so partial addresses still serialize.
    /// </summary>
    public class AddressElement
    {
        [XmlElement("kraj")]
        public CountryCodeType Country { get; set; }

        [XmlElement("miejscowosc")]
        public string Location { get; set; }

        [XmlElement("kod")]
        public string ZipCode { get; set; }

        [XmlElement("poczta")]
        public string PostName { get; set; }

        [XmlElement("ulica")]
        public string StreetName { get; set; }

        [XmlElement("budynek")]
        public string BuildingNo { get; set; }

        [XmlElement("lokal")]
        public string AppartmentNo { get; set; }

        [XmlElement("skrytkapocztowa")]
        public string PostBox { get; set; }
    }

    /// <summary>
    /// A relation names the other record in the same identifier form as the record's own
    /// identyfikator entries.
    /// </summary>
    public class RelationElement
    {
        [XmlElement("identyfikator")]
        public List<IdentifierElement> Identifiers { get; set; }

        [XmlElement("typ")]
        public string Type { get; set; }
    }

    public class StatusElement
    {
        [XmlElement("rodzaj")]
        public string Kind { get; set; }

        [XmlElement("wersja")]
        public string Version { get; set; }

        [XmlElement("opis")]
        public string Description { get; set; }
    }

    /// <summary>
    /// Unlike the title, the language code here goes in the kod attribute.
    /// </summary>
    public class LanguageElement
    {
        [XmlAttribute("kod")]
        public LanguageCode Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The category date is a string, written as given.
    /// </summary>
    public class QualificationElement
    {
        [XmlElement("kategoria")]
        public string Type { get; set; }

        [XmlElement("data")]
        public string Date { get; set; }
    }
}
