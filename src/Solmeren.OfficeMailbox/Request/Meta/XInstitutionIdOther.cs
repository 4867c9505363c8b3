/*
 * Maps one extra institution identifier, a free-form pair of type and value, to and from an
 * InnyIdentyfikator element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XInstitutionIdOther : BaseElement, IRequestElement
    {
        /// <summary>
        /// Typ identyfikatora skrzynki (np. Id innego systemu).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Wartość identyfikatora skrzynki (np. EZD:4654).
        /// </summary>
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // Both children are always written, and XText rejects null, so Type and Value must
            // both be set before GetXml. Empty strings produce empty elements.
            var xmlElem = new XElement(I("InnyIdentyfikator"),
                new XElement(I("TypIdentyfikatora"), new XText(Type)),
                new XElement(I("WartoscIdentyfikatora"), new XText(Value)));
            this.L.Add(xmlElem);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // A missing child leaves the matching property unchanged.
            if (IsExist(e, I("TypIdentyfikatora")))
            {
                this.Type = ge(e, I("TypIdentyfikatora")).Value;
            }
            if (IsExist(e, I("WartoscIdentyfikatora")))
            {
                this.Value = ge(e, I("WartoscIdentyfikatora")).Value;
            }

            return this;
        }
    }
}
