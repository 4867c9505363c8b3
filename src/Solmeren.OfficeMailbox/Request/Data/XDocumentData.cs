/*
 * Groups a document's header, date, recipients, creators and sender under a DaneDokumentu element.
 * GetXml appends each part only when it is set, so any exception comes from the parts themselves,
 * such as a header without a name or an empty recipient list. SetXml fills each part from its
 * child element when that element is present and leaves absent parts as they were.
 */
namespace Solmeren.OfficeMailbox.Request.Data {
	using System.Collections.Generic;
	using System.Xml.Linq;

  public sealed class XDocumentData : BaseElement, IRequestElement {
    public XDocumentHeader Header { get; set; }
		public Meta.XDate Date { get; set; }
		public XRecipients Recipients { get; set; }
    public Meta.XCreators Creators { get; set; }
		public XSender Sender { get; set; }

    public IEnumerable<XElement> GetXml() {
      InitInternalList();
      XElement root = new XElement(W("DaneDokumentu"));
			if (Header != null) root.Add(Header.GetXml());
			if (Date != null) root.Add(Date.GetXml());
			if (Recipients != null) root.Add(Recipients.GetXml());
			if (Creators != null) root.Add(Creators.GetXml());
			if (Sender != null) root.Add(Sender.GetXml());
      L.Add(root);
      return L;
    }

    public BaseElement SetXml(XElement e) {
			if (IsExist(e, S("Naglowek"))) Header = new XDocumentHeader().SetXml(GetElement(e, S("Naglowek"))) as XDocumentHeader;
			if (IsExist(e, M("Data"))) Date = new Meta.XDate().SetXml(GetElement(e, M("Data"))) as Meta.XDate;
			if (IsExist(e, S("Adresaci"))) Recipients = new XRecipients().SetXml(GetElement(e, S("Adresaci"))) as XRecipients;
			if (IsExist(e, M("Tworcy"))) Creators = new Meta.XCreators().SetXml(GetElement(e, M("Tworcy"))) as Meta.XCreators;
			if (IsExist(e, S("Nadawcy"))) Sender = new XSender().SetXml(GetElement(e, S("Nadawcy"))) as XSender;
      return this;
    }
  }
}
