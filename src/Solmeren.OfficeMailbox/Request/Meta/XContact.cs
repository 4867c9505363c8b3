/*
 * Holds contact entries grouped into five lists and converts them to and from a Kontakt XML
 * element. Entries arrive in three ways: through Add, which routes a value by its ContactType;
 * through the Create factories, which wrap a single optional contact; or through SetXml, which
 * rebuilds all lists from child elements. GetXml writes one child per entry in a fixed order of
 * phones, faxes, emails, URIs and others, whatever order the entries were added in.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using Services.OfficeMailboxService;
    using System.Collections.Generic;
    using Models.InstitutionsModels;
    using System;
    using System.Xml.Linq;
    using ContactType = Services.OfficeMailboxService.ContactType;

    public sealed class XContact : BaseElement, IRequestElement
    {
        public List<string> Phone { get; set; }

        public List<string> Fax { get; set; }

        public List<string> Email { get; set; }

        public List<string> URI { get; set; }

        public List<string> Other { get; set; }

        public XContact()
        {
            // The lists are created up front so Add and GetXml can be used on a fresh instance
            // without null checks.
            Initialize();
        }

        private void Initialize()
        {
            Phone = new List<string>();
            Fax = new List<string>();
            Email = new List<string>();
            URI = new List<string>();
            Other = new List<string>();
        }

        public XContact Add(ContactType type, string value)
        {
            // A ContactType that no case matches is ignored without error. The method returns this
            // so calls can be chained, e.g. new XContact().Add(ContactType.Email,
            // a).Add(ContactType.Phone, b).
            switch (type)
            {
                case ContactType.Email:
                    Email.Add(value);
                    break;
                case ContactType.Phone:
                    Phone.Add(value);
                    break;
                case ContactType.Fax:
                    Fax.Add(value);
                    break;
                case ContactType.Uri:
                    URI.Add(value);
                    break;
                case ContactType.Other:
                    Other.Add(value);
                    break;
            }
            return this;
        }

        internal static XContact Create(Contact contact)
        {
            // A null contact yields an empty XContact rather than null, and GetXml renders it as
            // an empty Kontakt element.
            XContact item = new XContact();
            if (contact != null)
            {
                item.Add(contact.ContactType, contact.ContactData);
            }
            return item;
        }

        internal static XContact Create(ContactModel contact)
        {
            XContact item = new XContact();
            if (contact != null)
            {
                // The model's contact type is mapped by member name, so both enums must share
                // names. Enum.Parse throws ArgumentException for a name the service enum lacks.
                ContactType type = (ContactType)Enum.Parse(typeof(ContactType), contact.ContactType.ToString());
                item.Add(type, contact.ContactData);
            }
            return item;
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            var Kontakt = new XElement(A("Kontakt"));
            foreach (var i in Phone)
            {
                Kontakt.Add(new XElement(A("Telefon"), new XText(i)));
            }
            foreach (var i in Fax)
            {
                Kontakt.Add(new XElement(A("Faks"), new XText(i)));
            }
            foreach (var i in Email)
            {
                Kontakt.Add(new XElement(A("Email"), new XText(i)));
            }
            foreach (var i in URI)
            {
                Kontakt.Add(new XElement(A("URIKontakt"), new XText(i)));
            }
            foreach (var i in Other)
            {
                Kontakt.Add(new XElement(A("InnyKontakt"), new XText(i)));
            }
            L.Add(Kontakt);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Resetting the lists first makes SetXml replace any entries already present instead
            // of appending to them.
            Initialize();
            foreach (var i in e.Elements(A("Telefon")))
            {
                Phone.Add(i.Value);
            }
            foreach (var i in e.Elements(A("Faks")))
            {
                Fax.Add(i.Value);
            }
            foreach (var i in e.Elements(A("Email")))
            {
                Email.Add(i.Value);
            }
            foreach (var i in e.Elements(A("URIKontakt")))
            {
                URI.Add(i.Value);
            }
            foreach (var i in e.Elements(A("InnyKontakt")))
            {
                Other.Add(i.Value);
            }
            return this;
        }
    }
}
