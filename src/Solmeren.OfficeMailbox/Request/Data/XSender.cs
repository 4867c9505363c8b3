/*
 * Handles senders the same way as the recipient list, but under a Nadawcy element. At least one
 * entity is needed to write, and reading replaces the list with one entity per child element.
 */
namespace Solmeren.OfficeMailbox.Request.Data {
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using Meta;

	public sealed class XSender : BaseElement, IRequestElement {
		public List<XEntity> Entity { get; private set; }

		public XSender() : base() {
			Entity = new List<XEntity>();
		}

		public XSender Add(XEntity entity) {
			// Returns this for chaining; the entity is added without a null check.
			Entity.Add(entity);
			return this;
		}

		public IEnumerable<XElement> GetXml() {
      InitInternalList();
			if (Entity.Count == 0) throw new Exception("Nie przekazano zadnego podmiotu w elemencie Nadawcy!");
			XElement root = new XElement(S("Nadawcy"));
			foreach (var item in Entity) {
				root.Add(item.GetXml());
			}
      L.Add(root);
      return L;
    }

		public BaseElement SetXml(XElement e) {
			Entity = new List<XEntity>();
			// Child names are not checked, so every child becomes an XEntity.
			foreach (var item in e.Elements()) {
				Entity.Add(new XEntity().SetXml(item) as XEntity);
			}
			return this;
		}
	}
}
