/*
 * Converts two reference entries to and from single XML elements that keep all their data in
 * attributes. XDepartment writes a Departament element with optional Nazwa and Symbol.
 * XDistrictType writes a TypInstytucji element with a mandatory ID and optional Nazwa and
 * Description. In both classes, SetXml overwrites only the properties whose attribute is present.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Informacja o departamencie, którego dotyczy dokument.
    /// </summary>
    public class XDepartment : BaseElement, IRequestElement
    {
        /// <summary>
        /// Symbol departamentu.
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// ŻĄDANE pole: Nazwa departamentu.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// These attribute names are shared by GetXml and SetXml, so both sides stay in step.
        /// </summary>
        private const string Symbol_Property = "Symbol";

        private const string Name_Property = "Nazwa";

        public const string DepartamentElementName = "Departament";

        public const string DpeartmentsElementName = "Departamenty";

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            var Departament = new XElement(I(DepartamentElementName));

            // Empty or null values are left out rather than written as empty attributes, e.g. Name
            // set and Symbol null gives a Departament element with only Nazwa.
            if (!string.IsNullOrEmpty(Name))
            {
                Departament.Add(new XAttribute(Name_Property, Name));
            }
            if (!string.IsNullOrEmpty(Symbol))
            {
                Departament.Add(new XAttribute(Symbol_Property, Symbol));
            }
            L.Add(Departament);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, Name_Property))
            {
                Name = GetAttribute(e, Name_Property).Value;
            }
            if (HasAttribute(e, Symbol_Property))
            {
                Symbol = GetAttribute(e, Symbol_Property).Value;
            }
            return this;
        }
    }

    public class XDistrictType : BaseElement, IRequestElement
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// These are the names GetXml and SetXml use. The ID and Nazwa constants name attributes,
        /// while ElementNameDistricType names the element itself.
        /// </summary>
        public const string ElementName_ID = "ID";

        public const string ElementName_Name = "Nazwa";

        public const string ElementNameDescription = "Description";

        public const string ElementNameDistricType = "TypInstytucji";

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            var Typ = new XElement(I(ElementNameDistricType));
            
            // ID is always written, so an unset Id appears as 0.
            Typ.Add(new XAttribute(ElementName_ID, Id));

            if (!string.IsNullOrEmpty(Name))
            {
                Typ.Add(new XAttribute(ElementName_Name, Name));
            }
            if (!string.IsNullOrEmpty(Description))
            {
                Typ.Add(new XAttribute(ElementNameDescription, Description));
            }
            L.Add(Typ);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, ElementName_ID))
            {
                // int.Parse throws FormatException for a non-numeric ID and OverflowException for
                // a value outside the Int32 range.
                Id = int.Parse(GetAttribute(e, ElementName_ID).Value);
            }
            if (HasAttribute(e, ElementName_Name))
            {
                Name = GetAttribute(e, ElementName_Name).Value;
            }
            if (HasAttribute(e, ElementNameDescription))
            {
                Description = GetAttribute(e, ElementNameDescription).Value;
            }
            return this;
        }
    }
}
