/*
 * Converts a relation, made of an identifier and a type plus a free-text type for the "inna" case,
 * to and from a Relacja element.
 */
namespace Solmeren.OfficeMailbox.Request.Meta {
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;

  /// <summary>
	/// Relacja
	/// </summary>
  public sealed class XRelation : BaseElement, IRequestElement {
		/// <summary>
		/// Inny rodzaj relacji, wymagane jesli RodzajRelacji == 'inna'
		/// </summary>
		public string OtherRelationType { get; set; }

    /// <summary>
    /// Identyfikator
    /// </summary>
    public XIdentifier Identifier { get; set; }

    /// <summary>
    /// Rodzaj Relacji
    /// </summary>
    public XRelationType Type { get; set; }

		public IEnumerable<XElement> GetXml() {
      InitInternalList();
			XElement root = new XElement(M("Relacja"));
			// For inna the free-text type is required and is written as the typInnejRelacji
			// attribute. For other types the attribute is omitted even if OtherRelationType is
			// set.
			if (Type == XRelationType.inna && string.IsNullOrEmpty(OtherRelationType)) throw new Exception("Nie wskazanu rodzaju innej relacji");
			if (Type == XRelationType.inna) root.Add(new XAttribute("typInnejRelacji", OtherRelationType));
      // This check runs after the attribute is added, but the throw discards the partly built root
      // before it reaches the result.
      if (Identifier == null) throw new Exception("Nie przekazano identyfikatora relacji!");
      root.Add(Identifier.GetXml());
      root.Add(new XElement(M("RodzajRelacji"), new XText(Type.ToString())));
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
			if (HasAttribute(e, "typInnejRelacji")) OtherRelationType = GetAttribute(e, "typInnejRelacji").Value();
			if (IsExist(e, M("Identyfikator"))) Identifier = new XIdentifier().SetXml(GetElement(e, M("Identyfikator"))) as XIdentifier;
			if (IsExist(e, M("RodzajRelacji"))) {
				// A type name that cannot be resolved falls back to inna. If typInnejRelacji was
				// absent as well, the next GetXml throws for the missing other relation type.
				try {
					Type = (XRelationType)typeof(XRelationType).GetEnumByName(GetElement(e, M("RodzajRelacji")).Value());
				} catch {
					Type = XRelationType.inna;
				}
			}
      return this;
    }
  }
}
