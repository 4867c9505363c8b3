using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Request.Content
{
    /// <summary>
    /// TrescDokumentu jest jednym z elementów XML opisujących przesyłkę OUM.
    /// Zamieszczone w nim informacje, oświadczenia, ewentualne informacje dodatkowe tworzą obraz pełnych
    /// informacji przekazywanych przez Klienta do organu administracji publicznej. Element obowiązkowy dla XMLa opisującego pakiet (TrescDokumentu).
    /// 
    /// TrescDokumentu pozwala na przekazywanie zawartości informacji przesyłanych do organu w formacie XML.
    /// Przesyłanie informacji w formacie XML nie wyklucza stosowania formatu alternatywnego PDF, Pdf_A jednak obliguje dostawcę
    /// oprogramowania do posiadania pełnej, funkcjonalnej wersji aplikacji niezależnie od Urzędów.
    /// </summary>
    public sealed class XDocumentContent : BaseElement, IRequestElement
    {
        /// <summary>
        /// The same constant is used for writing and reading, so the attribute name stays in step.
        /// </summary>
        private const string VERSION_ATTRIBUTE_NAME = "wersja";
        /// <summary>
        /// opcjonalny, opis treści dokumentu którego definicja pochodzi z dokumentu VRD_typ_plus_metod WSe
        /// </summary>
        public XDocumentContentKind Kind { get; set; }
        /// <summary>
        /// obowiązkowa, opis formatu dokumentu
        /// </summary>
        public string Format { get; set; }
        public XDocumentContentEncoding Encoding { get; set; }

        /// <summary>
        /// Integer nie mniejszy niż 1 nazwa elementu: wersja
        /// Element obowiązkowy (w tym atrybut), sygnalizujący wersję pakietu SENT OUM Solmeren.
        /// Niezbędne ze względu na ewentualną retransmisję pakietów (dokumentów).
        /// </summary>
        public int RequestVersion { get; set; }

        /// <summary>
        /// obowiązkowa, miejscowość na wniosku
        /// </summary>
        public string City { get; set; }

        public XInformation Information { get; set; }
        public XStatements Statement { get; set; }
        public XAdditionalInformation AdditionalInformation { get; set; }
        public XContentSignature Signature { get; set; }
        public XToReceiveMessages ToReceiveMessages { get; set; }
        public XAttachments Attachments { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            XElement xElement = new XElement(W("TrescDokumentu"));

            // wniosek is not written as an attribute. SetXml maps a missing or unreadable rodzaj
            // back to wniosek.
            if (Kind != XDocumentContentKind.wniosek)
            {
                xElement.Add(new XAttribute("rodzaj", Kind.ToString()));
            }

            // XAttribute throws ArgumentNullException when Format is null, so Format must be set
            // before GetXml.
            xElement.Add(new XAttribute("format", Format));
            // The version is always written, even when it is 0. The minimum of 1 is not checked
            // here.
            xElement.Add(new XAttribute(VERSION_ATTRIBUTE_NAME, RequestVersion));
            xElement.Add(new XAttribute("kodowanie", Encoding.ToString()));

            if (!string.IsNullOrEmpty(City))
            { 
                xElement.Add(new XElement(W("MiejscowoscDokumentu"), new XText(City)));
            }
            // Children are added in a fixed order: Informacje, Oswiadczenia, InformacjeDodatkowe,
            // Podpis, DoWiadomosci, Zalaczniki. Reordering these blocks changes the produced
            // document. A null part is left out.
            if (Information != null)
            {
                xElement.Add(Information.GetXml());
            }
            if (Statement != null)
            {
                xElement.Add(Statement.GetXml());
            }
            if (AdditionalInformation != null)
            {
                xElement.Add(AdditionalInformation.GetXml());
            }
            if (Signature != null)
            {
                xElement.Add(Signature.GetXml());
            }
            if (ToReceiveMessages != null)
            {
                xElement.Add(ToReceiveMessages.GetXml());
            }
            if (Attachments != null)
            {
                xElement.Add(Attachments.GetXml());
            }
            L.Add(xElement);

            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            // An unknown rodzaj falls back to wniosek instead of failing the whole read.
            if (HasAttribute(e, "rodzaj"))
            {
                try
                {
                    Kind = (XDocumentContentKind)typeof(XDocumentContentKind).GetEnumByName(GetAttribute(e, "rodzaj").Value("wniosek"));
                }
                catch
                {
                    this.Kind = XDocumentContentKind.wniosek;
                }
            }
            else
            {
                Kind = XDocumentContentKind.wniosek;
            }
            if (HasAttribute(e, "format"))
            {
                Format = GetAttribute(e, "format").Value();
            }
            if (HasAttribute(e, VERSION_ATTRIBUTE_NAME))
            {
                // int.Parse throws on a non-numeric wersja. Unlike rodzaj and kodowanie, there is
                // no fallback here.
                RequestVersion = int.Parse(GetAttribute(e, VERSION_ATTRIBUTE_NAME).Value());
            }
            if (HasAttribute(e, "kodowanie"))
            {
                try
                {
                    // An unknown kodowanie falls back to XML.
                    Encoding = (XDocumentContentEncoding)typeof(XDocumentContentEncoding).GetEnumByName(GetAttribute(e, "kodowanie").Value("XML"));
                }
                catch
                {
                    this.Encoding = XDocumentContentEncoding.XML;
                }
            }
            if (IsExist(e, W("MiejscowoscDokumentu")))
            {
                City = ge(e, W("MiejscowoscDokumentu")).Value();
            }
            if (IsExist(e, W("Informacje")))
            {
                Information = new XInformation().SetXml(ge(e, W("Informacje"))) as XInformation;
            }
            if (IsExist(e, W("Oswiadczenia")))
            {
                Statement = new XStatements().SetXml(ge(e, W("Oswiadczenia"))) as XStatements;
            }
            if (IsExist(e, W("InformacjeDodatkowe")))
            {
                AdditionalInformation = new XAdditionalInformation().SetXml(ge(e, W("InformacjeDodatkowe"))) as XAdditionalInformation;
            }
            if (IsExist(e, W("Podpis")))
            {
                Signature = new XContentSignature().SetXml(ge(e, W("Podpis"))) as XContentSignature;
            }
            if (IsExist(e, W("DoWiadomosci")))
            {
                ToReceiveMessages = new XToReceiveMessages().SetXml(ge(e, W("DoWiadomosci"))) as XToReceiveMessages;
            }
            // Zalaczniki is looked up with S(), matching the name XAttachments writes.
            if (IsExist(e, S("Zalaczniki")))
            {
                Attachments = new XAttachments().SetXml(ge(e, S("Zalaczniki"))) as XAttachments;
            }

            return this;
        }
    }
}
