/*
 * Describes an organizational unit that may nest other units, and converts it to and from a
 * Jednostka element. GetXml writes name, address, contact and level, then each entry of Units as a
 * nested Jednostka, then the employee; each part appears only when set. SetXml reads the same
 * parts back and builds a new XUnit for every nested Jednostka child.
 */
namespace Solmeren.OfficeMailbox.Request.Meta {
	using System.Collections.Generic;
	using System.Xml.Linq;

  /// <summary>
  /// Jednostka
  /// </summary>
  public sealed class XUnit : BaseElement, IRequestElement {
    /// <summary>
    /// Nazwa jednostki
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Adres
    /// </summary>
    public XAddress Address { get; set; }

    /// <summary>
    /// Kontakt
    /// </summary>
    public XContact Contact { get; set; }

    /// <summary>
    /// Poziom
    /// </summary>
    public string Level { get; set; }

    /// <summary>
    /// Jednostki nadrzędne
    /// </summary>
    public List<XUnit> Units { get; set; }

    /// <summary>
    /// Pracownik
    /// </summary>
    public XEmployee Employee { get; set; }

    public XUnit() : base() {
      Units = new List<XUnit>();
    }

    public IEnumerable<XElement> GetXml() {
      InitInternalList();
      XElement root = new XElement(I("Jednostka"));
			if (!string.IsNullOrEmpty(Name)) root.Add(new XElement(I("NazwaInstytucji"), new XText(Name)));
			if (Address != null) root.Add(Address.GetXml());
			if (Contact != null) root.Add(Contact.GetXml());
			if (!string.IsNullOrEmpty(Level)) root.Add(new XElement(I("Poziom"), new XText(Level)));
      // Each nested unit writes its own nested units in turn, so the XML depth follows the object
      // graph.
      foreach (XUnit item in Units)
        root.Add(item.GetXml());
			if (Employee != null) root.Add(Employee.GetXml());
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
      if (IsExist(e, I("NazwaInstytucji"))) Name = GetElement(e, I("NazwaInstytucji")).Value();
      if (IsExist(e, A("Adres"))) Address = new XAddress().SetXml(GetElement(e, A("Adres"))) as XAddress;
      if (IsExist(e, A("Kontakt"))) Contact = new XContact().SetXml(GetElement(e, A("Kontakt"))) as XContact;
      if (IsExist(e, I("Poziom"))) Level = GetElement(e, I("Poziom")).Value();
      // Units is rebuilt from direct Jednostka children only. Deeper levels come from the
      // recursive SetXml call on each child.
      Units = new List<XUnit>();
      foreach (var item in e.Elements(I("Jednostka"))) {
        Units.Add(new XUnit().SetXml(item) as XUnit);
      }
      if (IsExist(e, I("Pracownik"))) Employee = new XEmployee().SetXml(GetElement(e, I("Pracownik"))) as XEmployee;
      return this;
    }
  }
}
