/*
 * Maps an institution to and from an Instytucja element, combining its identifiers, name,
 * departments, address, contact, unit, district type and employee. Both directions pass each
 * nested part to its own class's GetXml or SetXml. This class only decides which parts are present
 * and the order they are written in. Because it implements IEntity, XEntity can write and read it
 * inside a Podmiot element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XInstitution : BaseElement, IEntity, IRequestElement
    {
        public XInstitutionId Id { get; set; }
        public XDistrictType DistrictType { get; set; }
        public string Name { get; set; }
        public XAddress Address { get; set; }
        public XContact Contact { get; set; }
        public XUnit Unit { get; set; }
        public XEmployee Employee { get; set; }

        /// <summary>
        /// Lista departamentów (urzędów w hierarchii jednostki nadrzędnej)
        /// </summary>
        public List<XDepartment> Departments { get; set; }

        public XInstitution()
        {
            // Departments starts as an empty list, so callers can add departments without creating
            // the list first.
            this.Departments = new List<XDepartment>();
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            var xmlElem = new XElement(I("Instytucja"));

            if (Id != null)
            {
                xmlElem.Add(Id.GetXml());
            }

            if (!string.IsNullOrEmpty(Name))
            {
                xmlElem.Add(new XElement(I("NazwaInstytucji"), new XText(Name)));
            }

            // The list is non-null after construction, so a Departamenty element is written even
            // when it holds no departments. Only setting the property to null leaves it out.
            if (Departments != null)
            {
                var xmlDeps = new XElement(I("Departamenty"));
                foreach (var dep in Departments)
                {
                    xmlDeps.Add(dep.GetXml());
                }
                xmlElem.Add(xmlDeps);
            }

            // The written order is id, name, departments, address, contact, unit, district type,
            // employee. SetXml looks each part up by name and does not depend on this order.
            if (Address != null)
            {
                xmlElem.Add(Address.GetXml());
            }
            if (Contact != null)
            {
                xmlElem.Add(Contact.GetXml());
            }
            if (Unit != null)
            {
                xmlElem.Add(Unit.GetXml());
            }
            if (DistrictType != null)
            {
                xmlElem.Add(DistrictType.GetXml());
            }
            if (Employee != null)
            {
                xmlElem.Add(Employee.GetXml());
            }
               
            L.Add(xmlElem);
            return L;
        }

        public BaseElement SetXml(XElement element)
        {
            if (IsExist(element, I("IdInstytucji")))
            {
                Id = new XInstitutionId().SetXml(ge(element, I("IdInstytucji"))) as XInstitutionId;
            }
            if (IsExist(element, I("NazwaInstytucji")))
            {
                Name = ge(element, I("NazwaInstytucji")).Value;
            }
            if (IsExist(element, A("Adres")))
            {
                Address = new XAddress().SetXml(ge(element, A("Adres"))) as XAddress;
            }
            if (IsExist(element, I("TypInstytucji")))
            {
                // DistrictType is created before parsing, and the result of its SetXml is
                // discarded, so the new instance itself is what gets filled.
                DistrictType = new XDistrictType();
                var xTypeInstitutions = ge(element, I("TypInstytucji"));
                DistrictType.SetXml(xTypeInstitutions);
            }
            if (IsExist(element, A("Kontakt")))
            {
                Contact = new XContact().SetXml(ge(element, A("Kontakt"))) as XContact;
            }
            if (IsExist(element, I("Jednostka")))
            {
                Unit = new XUnit().SetXml(ge(element, I("Jednostka"))) as XUnit;
            }
            // Every child of Departamenty is parsed as a department, whatever its name. The list
            // is replaced only when the element exists; otherwise the departments already held
            // stay.
            if (IsExist(element, I("Departamenty")))
            {
                Departments = new List<XDepartment>();
                var ds = ge(element, I("Departamenty"));
                foreach (var d in ds.Elements())
                {
                    var dep = new XDepartment().SetXml(d) as XDepartment;
                    this.Departments.Add(dep);
                }
            }
            if (IsExist(element, I("Pracownik")))
            {
                Employee = new XEmployee().SetXml(ge(element, I("Pracownik"))) as XEmployee;
            }

            return this;
        }
    }
}
