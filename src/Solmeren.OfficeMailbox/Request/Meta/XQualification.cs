/*
 * Converts an archival qualification, made of category, assignment date and entity, to and from a
 * Kwalifikacja element.
 */
namespace Solmeren.OfficeMailbox.Request.Meta {
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;

	public sealed class XQualification : BaseElement, IRequestElement {
		public string ArchivalCategory { get; set; }
		public string Date { get; set; }
		public XEntity Entity { get; set; }

		public IEnumerable<XElement> GetXml() {
			InitInternalList();
			// Checks run in this order and the first failure throws: category present, date
			// present, date convertible (not DateTime.MinValue), entity present. The date is
			// written as the original string, not reformatted.
			if (ArchivalCategory == null) throw new Exception("Nie wskazano kategorii archiwalnej!");
			if (Date == null) throw new Exception("Nie wskazano daty nadania!");
			if (Date.ToDateTime() == DateTime.MinValue) throw new Exception("Przekazano datę w niepoprawnym formacie!");
			if (Entity == null) throw new Exception("Nie wskazano podmiotu!");
      XElement root = new XElement(M("Kwalifikacja"), 
				new XElement(M("KategoriaArchiwalna"), new XText(ArchivalCategory)),
				new XElement(M("DataNadania"), new XText(Date)),
				Entity.GetXml()
			);
			L.Add(root);
			return L;
		}

		public BaseElement SetXml(XElement e) {
			// Each value is set only when its element exists, so missing parts keep their prior
			// values and can make a later GetXml throw.
			if (IsExist(e, M("KategoriaArchiwalna"))) ArchivalCategory = GetElement(e, M("KategoriaArchiwalna")).Value();
			if (IsExist(e, M("DataNadania"))) Date = GetElement(e, M("DataNadania")).Value();
			if (IsExist(e, M("Podmiot"))) Entity = new XEntity().SetXml(GetElement(e, M("Podmiot"))) as XEntity;
      return this;
    }
  }
}
