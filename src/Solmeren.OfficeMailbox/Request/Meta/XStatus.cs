/*
 * Converts a status, made of kind, version and version description, to and from a Status element
 * with one child per value.
 */
namespace Solmeren.OfficeMailbox.Request.Meta {
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;

  /// <summary>
	/// Status
	/// </summary>
  public sealed class XStatus : BaseElement, IRequestElement {
    /// <summary>
    /// Rodzaj statusu
    /// </summary>
    public string Kind { get; set; }

    /// <summary>
    /// Wersja statusu
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// Opis wersji
    /// </summary>
    public string VersionDescription { get; set; }

    public IEnumerable<XElement> GetXml() {
      InitInternalList();
			// All three values are required. Null throws, but an empty string passes and is
			// written as an empty element.
			if (Kind == null) throw new Exception("Nie przekazano rodzaju statusu!");
			if (Version == null) throw new Exception("Nie przekazano wersji statusu!");
			if (VersionDescription == null) throw new Exception("Nie przekazano opisu wersji statusu!");
			XElement root = new XElement(M("Status"), 
				new XElement(M("RodzajStatusu"), new XText(Kind)),
				new XElement(M("WersjaStatusu"), new XText(Version)),
				new XElement(M("OpisWersji"), new XText(VersionDescription))
			);
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
			// Each value is read only when its element exists. A partial element therefore leaves
			// earlier values in place, and the next GetXml throws if any value is still null.
			if (IsExist(e, M("RodzajStatusu"))) Kind = GetElement(e, M("RodzajStatusu")).Value();
			if (IsExist(e, M("WersjaStatusu"))) Version = GetElement(e, M("WersjaStatusu")).Value();
			if (IsExist(e, M("OpisWersji"))) VersionDescription = GetElement(e, M("OpisWersji")).Value();
      return this;
    }
  }
}
