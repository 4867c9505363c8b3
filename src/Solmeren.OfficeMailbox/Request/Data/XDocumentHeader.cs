/*
 * Holds a document name and its identifiers and converts them to and from a Naglowek element.
 * GetXml requires Name and writes it first, then one element per identifier in list order. SetXml
 * replaces the identifier list with the Identyfikator children it finds.
 */
namespace Solmeren.OfficeMailbox.Request.Data {
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;

	public sealed class XDocumentHeader : BaseElement, IRequestElement {
    public string Name { get; set; }
    public List<Meta.XIdentifier> Identifier { get; private set; }

    public XDocumentHeader() : base() {
      Identifier = new List<Meta.XIdentifier>();
    }

    public XDocumentHeader AddId(Meta.XIdentifier id) {
      // Null identifiers are skipped, so chained calls can pass optional values without checking
      // them first.
      if (id != null) Identifier.Add(id);
      return this;
    }

    public XDocumentHeader AddId(string type, string id) {
      // Only a null value is skipped; a null type is accepted and stored.
      if(id != null) Identifier.Add(new Meta.XIdentifier() { Type = type, Value = id });
      return this;
    }

    public IEnumerable<XElement> GetXml() {
      InitInternalList();
      if(Name == null) throw new Exception("Nie wskazano nazwy dokumentu!");
      XElement root = new XElement(S("Naglowek"));
      root.Add(new XElement(S("NazwaDokumentu"), new XText(Name)));
      foreach (var item in Identifier)
      {
        root.Add(item.GetXml());
      }
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
      if(IsExist(e, S("NazwaDokumentu"))) Name = GetElement(e, S("NazwaDokumentu")).Value;
      // The list is rebuilt rather than appended to, so reading twice does not duplicate
      // identifiers. Name, by contrast, keeps its old value when NazwaDokumentu is missing.
      Identifier = new List<Meta.XIdentifier>();
      foreach (XElement item in e.Elements(M("Identyfikator"))) {
        Identifier.Add(new Meta.XIdentifier().SetXml(item) as Meta.XIdentifier);
      }
      return this;
    }
  }
}
