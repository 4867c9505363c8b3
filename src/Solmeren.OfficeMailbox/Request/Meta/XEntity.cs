/*
 * Wraps an entity, either an institution or a person, in a Podmiot element with an optional
 * typPodmiotu attribute. The inner content is delegated to the IEntity value.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public class XEntity : BaseElement, IRequestElement
    {
        public string Type { get; set; }

        public IEntity Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            var xmlElem = new XElement(M("Podmiot"));

            if (!string.IsNullOrEmpty(Type))
            {
                xmlElem.Add(new XAttribute("typPodmiotu", Type));
            }
            if (Value != null)
            {
                xmlElem.Add(Value.GetXml());
            }

            this.L.Add(xmlElem);
            
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "typPodmiotu"))
            {
                Type = GetAttribute(e, "typPodmiotu").Value;
            }
            if (IsExist(e, I("Instytucja")))
            {
                Value = new XInstitution().SetXml(ge(e, I("Instytucja"))) as XInstitution;
            }
            // This check runs after the institution branch, so if both Instytucja and Osoba are
            // present, the person wins. If neither is present, Value keeps its previous content.
            if (IsExist(e, O("Osoba")))
            {
                Value = new XPerson().SetXml(ge(e, O("Osoba"))) as XPerson;
            }
            return this;
        }
    }
}
