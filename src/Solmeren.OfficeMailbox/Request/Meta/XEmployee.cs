/*
 * Maps an employee to and from a Pracownik XML element: an optional person id, a first name, any
 * number of surnames, a contact and a function. AddSurName builds the surname list and can be
 * chained. GetXml emits the filled parts in a fixed order. SetXml fills the object from an
 * element, passing the nested parts to XPersonId, XPersonSurname and XContact.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XEmployee : BaseElement, IRequestElement
    {
        /// <summary>
        /// Id osoby identyfikującej dokument.
        /// </summary>
        public XPersonId Id { get; set; }

        /// <summary>
        /// Imię osoby nadającej dokument.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Nazwisko osoby nadającej dokument.
        /// </summary>
        public List<XPersonSurname> Surname { get; internal set; }

        /// <summary>
        /// Kontakty do osoby nadającej dokument.
        /// </summary>
        public XContact Contact { get; set; }

        /// <summary>
        /// Funkcja osoby nadającej dokument.
        /// </summary>
        public string Function { get; set; }

        public XEmployee()
        {
            Surname = new List<XPersonSurname>();
        }

        /// <summary>
        /// Calls the two-argument overload with segment pierwszy. Both overloads return this, so
        /// calls can be chained.
        /// </summary>
        public XEmployee AddSurName(string surname)
        {
            return AddSurName(surname, XSurnameSegment.pierwszy);
        }

        public XEmployee AddSurName(string surname, XSurnameSegment segment)
        {
            Surname.Add(new XPersonSurname { Segment = segment, Value = surname });
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // Children are added in this order: person id, first name, each surname in list order,
            // contact, then function. Null or empty parts are left out.
            var xmlElem = new XElement(I("Pracownik"));

            if (Id != null)
            {
                xmlElem.Add(Id.GetXml());
            }

            // An empty first name is treated like null and is not written.
            if (!string.IsNullOrEmpty(FirstName))
            {
                xmlElem.Add(new XElement(O("Imie"), new XText(FirstName)));
            }

            foreach (var itemSurname in Surname)
            {
                xmlElem.Add(itemSurname.GetXml());
            }

            if (Contact != null)
            {
                xmlElem.Add(Contact.GetXml());
            }

            if (!string.IsNullOrEmpty(Function))
            {
                xmlElem.Add(new XElement(I("Funkcja"), new XText(Function)));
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
            // The surname list is replaced on every call. The other fields keep their previous
            // values when their elements are absent.
            Surname = new List<XPersonSurname>();
            foreach (var item in e.Elements(O("Nazwisko")))
            {
                Surname.Add(new XPersonSurname().SetXml(item) as XPersonSurname);
            }
            if (IsExist(e, A("Kontakt")))
            {
                Contact = new XContact().SetXml(ge(e, A("Kontakt"))) as XContact;
            }
            if (IsExist(e, I("Funkcja")))
            {
                Function = ge(e, I("Funkcja")).Value;
            }

            return this;
        }
    }
}
