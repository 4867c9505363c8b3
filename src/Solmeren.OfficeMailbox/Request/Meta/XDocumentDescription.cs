using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    /// <summary>
    /// Element XML odpowiedzialny za opis szczegółowych informacji o dokumencie i aktach
    /// </summary>
    public class XDocumentDescription : BaseElement, IRequestElement
    {
        /// <summary>
        /// Indywidualny numer akceptacji (akt wstępny) przesyłki nadanej do PE. Jest on nadawany przez ePUAP na żądanie z MINERO i sygnowany jego podpisem elektronicznym.
        /// </summary>
        public List<string> CID { get; set; }

        /// <summary>
        /// Daty zdarzeń dotyczących dokumentu: utworzenia, wysłania , doręczenia, przyjęcia lub odrzucenia i zarejestrowania Dokumentu.
        /// </summary>
        public List<XDate> Date { get; private set; }

        /// <summary>
        /// Identyfikatory związane z obsługą (znaki sprawy, dekretacja, poświadczenia, itp.).
        /// </summary>
        public List<XIdentifier> Identifier { get; private set; }

        /// <summary>
        /// Prawa dostępu do dokumentu (właściciel, prawo do podpisu, prawo do modyfikacji).
        /// </summary>
        public List<XAccess> Access { get; private set; }

        /// <summary>
        /// Grupowania dokumentu (&quot;BIP&quot;, &quot;KRAJ&quot;, &quot;SR&quot;, &quot;Urząd&quot;).
        /// </summary>
        public List<XGroup> Group { get; private set; }

        /// <summary>
        /// Stan dokumentu (&quot;PROJ&quot;, &quot;DI&quot;, &quot;DO&quot;, &quot;DW&quot;, &quot;DV&quot;, &quot;RI&quot;, &quot;RO&quot;).
        /// </summary>
        public List<XStatus> Status { get; private set; }

        /// <summary>
        /// Rodzaj dokumentu (tekstowy, kalkulacyjny, danych, graficzny, danych, komunikacyjny).
        /// </summary>
        public List<XDocumentKind> DocumentKind { get; private set; }

        /// <summary>
        /// Relacje do innego dokumentu (dokument odpowiada na inny dokument, dokument korekcyjny do dokumentu pierwotnego).
        /// </summary>
        public List<XRelation> Relation { get; private set; }

        /// <summary>
        /// Język Formularza (&quot;pl&quot;, &quot;en&quot;, &quot;de&quot;, &quot;fr&quot;) lub dokumentu elektronicznego (ISO 639-3).
        /// </summary>
        public List<XLanguage> Language { get; private set; }

        /// <summary>
        /// Kwalifikacja dokumentu według schematu klasyfikacji zgodnego z instrukcją kancelaryjną.
        /// </summary>
        public List<XQualification> Qualification { get; private set; }

        /// <summary>
        /// Notatka o treści dokumentu zawartego we formularzu.
        /// </summary>
        public List<string> DocumentDescription { get; private set; }

        /// <summary>
        /// Wykaz osób (role) mających prawo wglądu do treści formularza i załączników.
        /// </summary>
        public List<string> DocumentPermission { get; private set; }

        /// <summary>
        /// Adnotacje Urzędu służące uzupełnieniu informacji o dostarczonym dokumencie o treści istotne z punktu widzenia i wymagań Urzędu.
        /// </summary>
        public string Annotations { get; set; }

        public XDocumentDescription()
        {
            Initialize();
        }

        /// <summary>
        /// Gives every list an empty instance and sets Annotations to "", so GetXml can iterate
        /// without null checks.
        /// </summary>
        private void Initialize()
        {
            Date = new List<XDate>();
            CID = new List<string>();
            Identifier = new List<XIdentifier>();
            Access = new List<XAccess>();
            Group = new List<XGroup>();
            Status = new List<XStatus>();
            DocumentKind = new List<XDocumentKind>();
            Relation = new List<XRelation>();
            Language = new List<XLanguage>();
            Qualification = new List<XQualification>();
            DocumentDescription = new List<string>();
            DocumentPermission = new List<string>();
            Annotations = "";
        }

        /// <summary>
        /// Convenience constructor for a single entry per list. A null argument, or a null or empty
        /// cid, leaves that list empty, so no element is emitted for it.
        /// </summary>
        public XDocumentDescription(string cid, XDate date, XIdentifier identifier, XAccess access, XGroup group,
            XStatus status, XDocumentKind kind, XRelation relation, XLanguage language, XQualification qualification,
            string description, string permission, string annotations = "")
            : this()
        {
            if (!string.IsNullOrEmpty(cid))
                CID.Add(cid);
            if (date != null)
                Date.Add(date);
            if (identifier != null)
                Identifier.Add(identifier);
            if (access != null)
                Access.Add(access);
            if (group != null)
                Group.Add(group);
            if (status != null)
                Status.Add(status);
            if (kind != null)
                DocumentKind.Add(kind);
            if (relation != null)
                Relation.Add(relation);
            if (language != null)
                Language.Add(language);
            if (qualification != null)
                Qualification.Add(qualification);
            if (description != null)
                DocumentDescription.Add(description);
            if (permission != null)
                DocumentPermission.Add(permission);

            // Annotations is assigned as given, including null.
            Annotations = annotations;
        }

        /// <summary>
        /// Children are written in a fixed order (CID, dates, identifiers, access, grouping,
        /// status, kind, relation, language, qualification, descriptions, permissions,
        /// annotations). Reordering the loops changes the element order in the output.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // The wrapper uses the W name and the description items use the M name, both called
            // OpisDokumentu. Keep the namespaces apart so SetXml can tell the wrapper from its
            // children.
            var xmlElem = new XElement(W("OpisDokumentu"));

            foreach (var itemCID in CID)
            {
                // CID is written under the S name while the other entries use M. SetXml reads it
                // back under S, so the two must change together.
                xmlElem.Add(new XElement(S("CID"), new XText(itemCID)));
            }

            foreach (var itemDate in Date)
            {
                xmlElem.Add(itemDate.GetXml());
            }

            foreach (var itemIdentifier in Identifier)
            {
                xmlElem.Add(itemIdentifier.GetXml());
            }

            foreach (var itemAccess in Access)
            {
                xmlElem.Add(itemAccess.GetXml());
            }

            foreach (var itemGroup in Group)
            {
                xmlElem.Add(itemGroup.GetXml());
            }

            foreach (var itemStatus in Status)
            {
                xmlElem.Add(itemStatus.GetXml());
            }

            foreach (var itemDocumentKind in DocumentKind)
            {
                xmlElem.Add(itemDocumentKind.GetXml());
            }

            foreach (var itemRelation in Relation)
            {
                xmlElem.Add(itemRelation.GetXml());
            }

            foreach (var itemLanguage in Language)
            {
                xmlElem.Add(itemLanguage.GetXml());
            }

            foreach (var itemQualification in Qualification)
            {
                xmlElem.Add(itemQualification.GetXml());
            }

            foreach (var itemDocumentDescription in DocumentDescription)
            {
                xmlElem.Add(new XElement(M("OpisDokumentu"), new XText(itemDocumentDescription)));
            }

            foreach (var itemDocumentPermission in DocumentPermission)
            {
                xmlElem.Add(new XElement(M("Uprawnienia"), new XText(itemDocumentPermission)));
            }

            // Annotations are written only when non-empty, so an empty string produces no
            // Adnotacje element.
            if (Annotations.IsNotNullOrEmpty())
            {
                xmlElem.Add(new XElement(M("Adnotacje"), new XText(Annotations)));
            }

            this.L.Add(xmlElem);
            return this.L;
        }

        /// <summary>
        /// Replaces the whole content rather than merging it. Initialize empties every list and
        /// resets Annotations to "" before the elements of e are read.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            // Without this reset, calling SetXml twice on one instance would append the second set
            // of entries to the first.
            Initialize();

            foreach (var inner in e.Elements(S("CID")))
            {
                CID.Add(inner.Value);
            }
            foreach (var inner in e.Elements(M("Data")))
            {
                Date.Add(new XDate().SetXml(inner) as XDate);
            }
            foreach (var inner in e.Elements(M("Identyfikator")))
            {
                Identifier.Add(new XIdentifier().SetXml(inner) as XIdentifier);
            }
            foreach (var inner in e.Elements(M("Dostep")))
            {
                Access.Add(new XAccess().SetXml(inner) as XAccess);
            }
            foreach (var inner in e.Elements(M("Grupowanie")))
            {
                Group.Add(new XGroup().SetXml(inner) as XGroup);
            }
            foreach (var inner in e.Elements(M("Status")))
            {
                Status.Add(new XStatus().SetXml(inner) as XStatus);
            }
            foreach (var inner in e.Elements(M("RodzajDokumentu")))
            {
                DocumentKind.Add(new XDocumentKind().SetXml(inner) as XDocumentKind);
            }
            foreach (var inner in e.Elements(M("Relacja")))
            {
                Relation.Add(new XRelation().SetXml(inner) as XRelation);
            }
            foreach (var inner in e.Elements(M("Jezyk")))
            {
                Language.Add(new XLanguage().SetXml(inner) as XLanguage);
            }
            foreach (var inner in e.Elements(M("Kwalifikacja")))
            {
                Qualification.Add(new XQualification().SetXml(inner) as XQualification);
            }
            foreach (var inner in e.Elements(M("OpisDokumentu")))
            {
                DocumentDescription.Add(inner.Value);
            }
            foreach (var inner in e.Elements(M("Uprawnienia")))
            {
                DocumentPermission.Add(inner.Value);
            }
            // Only the first Adnotacje element is taken and any further ones are ignored. When
            // none is present, Annotations stays "" from Initialize.
            var ajnotacje = e.Elements(M("Adnotacje")).FirstOrDefault();
            if (ajnotacje.IsNotNull())
            {
                Annotations = ajnotacje.Value;
            }

            return this;
        }
    }
}
