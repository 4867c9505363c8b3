/*
 * Maps the optional signature section of the document content to and from XML: GetXml writes a
 * Podpis element that carries a ZUpowaznienia child only when UnderTheAuthorityOf is non-empty,
 * and SetXml fills that property back from such a child when one exists.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Request.Content
{
    /// <summary>
    /// Element Podpis pozwala opcjonalnie wskazać imiona i nazwiska osób,
    /// które podpisały całość dokumentu (np. komplet oświadczeń) lub umieścić zapis "Z upoważnienia"
    /// </summary>
    public sealed class XContentSignature : BaseElement, IRequestElement
    {
        public string UnderTheAuthorityOf { get; set; }

        public XContentSignature()
        {
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            XElement xElement = new XElement(W("Podpis"));

            // Null and empty strings are treated alike, so both yield a bare Podpis element with
            // no children.
            if (!string.IsNullOrEmpty(UnderTheAuthorityOf))
            {
                xElement.Add(new XElement(W("ZUpowaznienia"), new XText(UnderTheAuthorityOf)));
            }

            L.Add(xElement);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Without the child, the property keeps its previous value rather than being cleared.
            if (IsExist(e, W("ZUpowaznienia")))
            {
                UnderTheAuthorityOf = ge(e, W("ZUpowaznienia")).Value();
            }

            return this;
        }

        internal static XContentSignature Create(User employee)
        {
            List<XPersonSurname> list = new List<XPersonSurname>();

            list.Add(XPersonSurname.Create(employee.LastName));           

            XContentSignature contentSignature = new XContentSignature() ;

            return contentSignature;
        }
    }
}
