/*
 * Maps the document to XML purely through XmlSerializer attributes. A class's XmlType sets the
 * namespace of its members, while an XmlElement or XmlArrayItem namespace on a property moves that
 * one child into another namespace. DocumentBuilder builds DokumentTyp as the root from one object
 * per part and reads it back in OpenDocument. Arrays marked XmlElement repeat their element with
 * no wrapper, and arrays with XmlArrayItem get a wrapper named after the property.
 */
using System.Xml.Serialization;

namespace Solmeren.ePUAP.Models.Generated
{
    // The document of the ePUAP form http://crd.gov.pl/wzor/2017/10/24/4566/ with the parts its
    // builders fill: the description (identifiers, CID), the data (date, senders, receivers) and the
    // content (place, kind, title, text, attachments), in the crd.gov.pl meta, struktura, instytucja
    // and adres namespaces.

    [XmlType(Namespace = "http://crd.gov.pl/wzor/2017/10/24/4566/")]
    [XmlRoot("Dokument", Namespace = "http://crd.gov.pl/wzor/2017/10/24/4566/", IsNullable = false)]
    public partial class DokumentTyp : BazowyObiektTyp
    {
        /// <summary>
        /// A part is null after reading a file that lacks it, and a null part is left out when the
        /// document is written.
        /// </summary>
        public OpisDokumentuTyp OpisDokumentu { get; set; }

        public DaneDokumentuTyp DaneDokumentu { get; set; }

        public TrescDokumentuTyp1 TrescDokumentu { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
    public partial class OpisDokumentuTyp
    {
        /// <summary>
        /// Identyfikator and CID are unwrapped: each item is its own element directly under the
        /// description, Identyfikator in the meta namespace and CID in this type's struktura
        /// namespace.
        /// </summary>
        [XmlElement("Identyfikator", Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
        public IdentyfikatorTyp[] Identyfikator { get; set; }

        [XmlElement("CID")]
        public string[] CID { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    public partial class IdentyfikatorTyp
    {
        /// <summary>
        /// typIdentyfikatora is an attribute of Identyfikator, while Wartosc is its child element.
        /// </summary>
        [XmlAttribute]
        public string typIdentyfikatora { get; set; }

        public string Wartosc { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    public partial class DataTyp
    {
        /// <summary>
        /// As a value-type attribute typDaty is always written; the data builder sets it to
        /// stworzony.
        /// </summary>
        [XmlAttribute]
        public TypDaty typDaty { get; set; }

        public string Czas { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
    public partial class DaneDokumentuTyp
    {
        [XmlElement("Data", Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
        public DataTyp Data { get; set; }

        /// <summary>
        /// Adresaci and Nadawcy are wrapped: the wrapper holds one Podmiot element in the meta
        /// namespace per item. A null array writes no wrapper, and an empty one writes an empty
        /// wrapper.
        /// </summary>
        [XmlArrayItem("Podmiot", Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
        public PodmiotTyp[] Adresaci { get; set; }

        [XmlArrayItem("Podmiot", Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
        public PodmiotTyp[] Nadawcy { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    public partial class PodmiotTyp
    {
        /// <summary>
        /// Item is typed object, but InstytucjaTyp is the only type declared for it, written as
        /// Instytucja; an object of any other type makes serialization throw.
        /// </summary>
        [XmlElement("Instytucja", typeof(InstytucjaTyp), Namespace = "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/")]
        public object Item { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/")]
    public partial class InstytucjaTyp
    {
        public IdInstytucjiTyp IdInstytucji { get; set; }

        public string NazwaInstytucji { get; set; }

        /// <summary>
        /// Adres and Kontakt move into the adres namespace; the other members of the institution
        /// stay in the instytucja namespace.
        /// </summary>
        [XmlElement(Namespace = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/")]
        public AdresTyp Adres { get; set; }

        [XmlElement(Namespace = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/")]
        public KontaktTyp Kontakt { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/")]
    public partial class IdInstytucjiTyp
    {
        public string REGON { get; set; }

        public string NIP { get; set; }

        public string KRS { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/")]
    public partial class AdresTyp
    {
        public string KodPocztowy { get; set; }

        public string Miejscowosc { get; set; }

        public UlicaTyp Ulica { get; set; }

        public string Budynek { get; set; }

        public string Gmina { get; set; }

        public string Powiat { get; set; }

        public string Wojewodztwo { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/")]
    public partial class UlicaTyp
    {
        [XmlAttribute]
        public rodzajUlicyTyp rodzajUlicy { get; set; }

        /// <summary>
        /// Follows the XmlSerializer Specified pattern: rodzajUlicy is written only when this is
        /// true, and reading sets it when the attribute is present. The street name itself is the
        /// element's text, from Value.
        /// </summary>
        [XmlIgnore]
        public bool rodzajUlicySpecified { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/")]
    public partial class KontaktTyp
    {
        /// <summary>
        /// Items is a choice: each string's element name comes from the same index of
        /// ItemsElementName, so both arrays must be equally long and in step. For example, one item
        /// with the choice member for Email written beside it gives one Email element with that
        /// text.
        /// </summary>
        [XmlElement("Email", typeof(string))]
        [XmlElement("Faks", typeof(string))]
        [XmlElement("InnyKontakt", typeof(string))]
        [XmlElement("Telefon", typeof(string))]
        [XmlElement("URIKontakt", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/wzor/2017/10/24/4566/")]
    public partial class TrescDokumentuTyp1
    {
        /// <summary>
        /// Both attributes start with these defaults, so they are written unless changed, and a
        /// file without them reads back with these values.
        /// </summary>
        [XmlAttribute]
        public string format { get; set; } = "text/xml";

        [XmlAttribute]
        public string kodowanie { get; set; } = "XML";

        public string MiejscowoscDokumentu { get; set; }

        public string RodzajWniosku { get; set; }

        public string Tytul { get; set; }

        public string Informacja { get; set; }

        public string InformacjaDodatkowa { get; set; }

        /// <summary>
        /// Written as a Zalaczniki wrapper holding Zalacznik items, both in the struktura
        /// namespace.
        /// </summary>
        [XmlArray(Namespace = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
        [XmlArrayItem("Zalacznik", Namespace = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
        public ZalacznikTyp[] Zalaczniki { get; set; }
    }

    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
    public partial class ZalacznikTyp
    {
        /// <summary>
        /// format, nazwaPliku, kodowanie and rodzaj are attributes of Zalacznik, and kodowanie,
        /// being an enum, is always written. As EpuapDocumentBuilder fills them, DaneZalacznika
        /// holds the file's repository id and kodowanie is URI.
        /// </summary>
        [XmlAttribute]
        public string format { get; set; }

        [XmlAttribute]
        public string nazwaPliku { get; set; }

        [XmlAttribute]
        public ZalacznikKodowanieTyp kodowanie { get; set; }

        [XmlAttribute]
        public string rodzaj { get; set; }

        public string OpisZalacznika { get; set; }

        public string DaneZalacznika { get; set; }
    }
}
