/*
 * Converts a document kind, made of a category enum and an optional category-kind string, to and
 * from a RodzajDokumentu XML element. GetXml writes the category by its enum member name, and
 * SetXml reads it back by that name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XDocumentKind : BaseElement, IRequestElement
    {
        /// <summary>
        /// Kategoria rodzaju dokumentu.
        /// </summary>
        public XDocumentKindCategory Category { get; set; }

        /// <summary>
        /// Rodzaj kategorii dokumentu.
        /// </summary>
        public string CategoryKind { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            // The Kategoria child is always written, using the enum member name, so that SetXml
            // can parse it back by name.
            var xmlElem = new XElement(M("RodzajDokumentu"),
                new XElement(M("Kategoria"), new XText(Category.ToString()))
            );
            if (!string.IsNullOrEmpty(CategoryKind))
                xmlElem.Add(new XElement(M("RodzajKategorii"), new XText(CategoryKind)));
            L.Add(xmlElem);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            // When Kategoria is missing, Category keeps its current value. When its text names no
            // member, any exception from the lookup falls back to tekst.
            if (IsExist(e, M("Kategoria")))
            {
                try
                {
                    Category =
                        ((XDocumentKindCategory)
                            typeof (XDocumentKindCategory).GetEnumByName(ge(e, M("Kategoria")).Value));
                }
                catch
                {
                    Category = XDocumentKindCategory.tekst;
                }
            }

            if (IsExist(e, M("RodzajKategorii")))
            {
                CategoryKind = ge(e, M("RodzajKategorii")).Value;
            }

            return this;
        }
    }
}
