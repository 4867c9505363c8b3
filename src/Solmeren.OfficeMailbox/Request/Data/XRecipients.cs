/*
 * Wraps the recipient entities written as an Adresaci element. GetXml throws when the list is
 * empty and otherwise writes each entity in order.
 */
namespace Solmeren.OfficeMailbox.Request.Data {
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;

	public sealed class XRecipients : BaseElement, IRequestElement {
		public List<Meta.XEntity> Entity { get; private set; }

		public XRecipients() : base() {
			Entity = new List<Meta.XEntity>();
		}

		public XRecipients Add(Meta.XEntity entity) {
			// Returns this so recipients can be added in a chain; null is not filtered out.
			Entity.Add(entity);
			return this;
		}

		public IEnumerable<XElement> GetXml() {
      InitInternalList();
			if (Entity.Count == 0) throw new Exception("Nie przekazano zadnego podmiotu w elemencie Adresaci!");
			XElement root = new XElement(S("Adresaci"));
			foreach (var item in Entity) {
				root.Add(item.GetXml());
			}
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
			Entity = new List<Meta.XEntity>();
			// Every child element is read as an entity whatever its name, and the list is
			// replaced, not extended.
			foreach (var item in e.Elements()) {
				Entity.Add(new Meta.XEntity().SetXml(item) as Meta.XEntity);
			}
      return this;
    }
  }
}
