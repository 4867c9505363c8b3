/*
 * Maps a person to and from an Osoba element: an id, first and second names, surnames, an address
 * and a contact. It is the person form of IEntity inside XEntity. Surnames are added through the
 * chainable AddSurName overloads. GetXml emits the filled parts in a fixed order. SetXml fills the
 * object, passing nested parts to XPersonId, XPersonSurname, XAddress and XContact.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public class XPerson : BaseElement, IEntity, IRequestElement
    {
        public XPersonId Id { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }

        /// <summary>
        /// Element XML odpowiedzialny za opis informacji o nazwiskach osoby
        /// </summary>
        public List<XPersonSurname> Surname { get; private set; }
        public XAddress Address { get; set; }
        public XContact Contact { get; set; }

        public XPerson()
        {
            this.Surname = new List<XPersonSurname>();
        }

        /// <summary>
        /// Sets the segment to pierwszy and returns this, like the two-argument overload, so calls
        /// can be chained.
        /// </summary>
        public XPerson AddSurName(string surname)
        {
            return AddSurName(surname, XSurnameSegment.pierwszy);
        }

        public XPerson AddSurName(string surname, XSurnameSegment segment)
        {
            this.Surname.Add(new XPersonSurname {Segment = segment, Value = surname});
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // Children are written in this order: id, first name, second name, each surname,
            // address, contact. Null or empty parts are left out.
            var xmlElem = new XElement(O("Osoba"));

            if (Id != null)
            {
                xmlElem.Add(Id.GetXml());
            }
            if (!string.IsNullOrEmpty(FirstName))
            {
                xmlElem.Add(new XElement(O("Imie"), new XText(FirstName)));
            }
            if (!string.IsNullOrEmpty(SecondName))
            {
                xmlElem.Add(new XElement(O("ImieDrugie"), new XText(SecondName)));
            }
            // Surnames are written in list order. Each one adds its own segment attribute unless
            // its segment is none.
            foreach (var itemSurname in Surname)
            {
                xmlElem.Add(itemSurname.GetXml());
            }
            if (Address != null)
            {
                xmlElem.Add(Address.GetXml());
            }
            if (Contact != null)
            {
                xmlElem.Add(Contact.GetXml());
            }

            this.L.Add(xmlElem);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (IsExist(e, O("IdOsoby")))
            {
                Id = new XPersonId().SetXml(ge(e, O("IdOsoby"))) as XPersonId;
            }
            if (IsExist(e, O("Imie")))
            {
                FirstName = ge(e, O("Imie")).Value;
            }
            if (IsExist(e, O("ImieDrugie")))
            {
                SecondName = ge(e, O("ImieDrugie")).Value;
            }
            // The surname list is replaced on every call. The other properties are overwritten
            // only when their element is present.
            Surname = new List<XPersonSurname>();
            foreach (var item in e.Elements(O("Nazwisko")))
            {
                Surname.Add(new XPersonSurname().SetXml(item) as XPersonSurname);
            }
            if (IsExist(e, A("Adres")))
            {
                Address = new XAddress().SetXml(ge(e, A("Adres"))) as XAddress;
            }
            if (IsExist(e, A("Kontakt")))
            {
                Contact = new XContact().SetXml(ge(e, A("Kontakt"))) as XContact;
            }

            return this;
        }
    }
}
