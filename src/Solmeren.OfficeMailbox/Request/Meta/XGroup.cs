/*
 * Serializes a document grouping to a Grupowanie element and reads the same shape back. The
 * element carries a typGrupowania attribute, a required grouping code and an optional description.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XGroup : BaseElement, IRequestElement
    {
        public string Type { get; set; }
        
        public string GroupingCode { get; set; }
        
        /// <summary>
        /// Opis kodu grupowania
        /// </summary>
        public string GroupingCodeDescription { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // Only null is rejected here. An empty Type or GroupingCode passes and yields an empty
            // attribute or element, while null throws before anything is added to L.
            if (Type == null)
                throw new Exception("Nie przekazano typu grupowania!");
            if (GroupingCode == null)
                throw new Exception("Nie przekazano kodu grupowania!");

            var xmlElem = new XElement(M("Grupowanie"),
                new XAttribute("typGrupowania", Type),
                new XElement(M("KodGrupowania"), new XText(GroupingCode))
                );

            if (!string.IsNullOrEmpty(GroupingCodeDescription))
            {
                xmlElem.Add(new XElement(M("OpisKoduGrupowania"), new XText(GroupingCodeDescription)));
            }

            this.L.Add(xmlElem);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "typGrupowania"))
            {
                Type = GetAttribute(e, "typGrupowania").Value;
            }
            // Each part is read only when present. Missing parts leave earlier values in place, so
            // a later GetXml may throw if Type or GroupingCode was never set.
            if (IsExist(e, M("KodGrupowania")))
            {
                GroupingCode = ge(e, M("KodGrupowania")).Value;
            }
            if (IsExist(e, M("OpisKoduGrupowania")))
            {
                GroupingCodeDescription = ge(e, M("OpisKoduGrupowania")).Value;
            }

            return this;
        }
    }
}
