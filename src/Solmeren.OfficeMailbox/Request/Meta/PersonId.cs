/*
 * Converts a person's identifiers to and from an IdOsoby element. PESEL and NIP are optional child
 * elements, and any number of other typed identifiers follow, each an InnyIdentyfikator with a
 * type and a value. XPersonId.GetXml writes PESEL and NIP only when non-empty, then the other
 * identifiers in list order. SetXml reads both numbers and rebuilds the list from the
 * InnyIdentyfikator children.
 */
namespace Solmeren.OfficeMailbox.Request.Meta {
	using System.Collections.Generic;
	using System.Xml.Linq;
  /// <summary>
	/// Identyfikator osoby
	/// </summary>
  public sealed class XPersonId : BaseElement, IRequestElement {
		public const string MINERO_ID_TYPE = "Id systemu MINERO";
    /// <summary>
		/// Indentfyktor PESEL
		/// </summary>
    public string Pesel { get; set; }
    /// <summary>
		/// Identyfikator 
		/// </summary>
    public string NIP { get; set; }
		/// <summary>
		/// Inny Identyfikator
		/// </summary>
		public List<XPersonIdOther> Other { get; private set; }

		public XPersonId() : base () {
			Other = new List<XPersonIdOther>();
		}

		public IEnumerable<XElement> GetXml() {
      InitInternalList();
			XElement root = new XElement(O("IdOsoby"));
      if (!string.IsNullOrEmpty(Pesel)) root.Add(new XElement(O("PESEL"), new XText(Pesel)));
      if (!string.IsNullOrEmpty(NIP)) root.Add(new XElement(O("NIP"), new XText(NIP)));
			foreach (var item in Other)
				root.Add(item.GetXml());
      
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
      // PESEL and NIP are read without an IsExist guard, so both properties are reassigned on
      // every call.
      Pesel = GetElement(e, O("PESEL")).Value();
      NIP = GetElement(e, O("NIP")).Value();
      // A new list is created, so entries from an earlier read or earlier additions do not
      // survive.
      Other = new List<XPersonIdOther>();
      foreach (var item in e.Elements(O("InnyIdentyfikator"))) {
        Other.Add(new XPersonIdOther().SetXml(item) as XPersonIdOther);
      }
      return this;
    }
  }

 /// <summary>
	/// Inny identyfikator osoby
	/// </summary>
  public sealed class XPersonIdOther : BaseElement, IRequestElement {
		/// <summary>
		/// Typ Indentfyktora
		/// </summary>
	  public string Type { get; set; }
    /// <summary>
    /// Wartość Indentfyktora
    /// </summary>
    public string Value { get; set; }		

		public IEnumerable<XElement> GetXml() {
      InitInternalList();
			// Type and Value are both written unconditionally. XText rejects null, so each must be
			// set before this is called.
			XElement root = new XElement(O("InnyIdentyfikator"), 
				new XElement(O("TypIdentyfikatora"), new XText(Type)),
				new XElement(O("WartoscIdentyfikatora"), new XText(Value))
			);
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
			Type = GetElement(e, O("TypIdentyfikatora")).Value();
			Value = GetElement(e, O("WartoscIdentyfikatora")).Value();
      return this;
    }
  }
}
