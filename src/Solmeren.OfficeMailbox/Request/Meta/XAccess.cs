/*
 * Maps document access information to and from a Dostep XML element. GetXml always writes the
 * Dostepnosc value from Kind, and adds Uwagi and the nested date only when they are set. SetXml
 * reads the same children back and leaves any property whose element is missing unchanged.
 */
using System;
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Informacja o sposobie udostępnienia dokumentu.
    /// </summary>
    public sealed class XAccess : BaseElement, IRequestElement
    {
        /// <summary>
        /// Zakres grupy odbiorców uprawnionych do żądania udostępnienia dokumentu.
        /// </summary>
        public XAccessKind Kind { get; set; }

        /// <summary>
        /// Dodatkowe uwagi.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Data udostępnienia dokumentu.
        /// </summary>
        public XDate Date { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            // Kind is written by its enum member name, so SetXml can parse it back by the same
            // name.
            var Dostep = new XElement(M("Dostep"),
                new XElement(M("Dostepnosc"), new XText(Kind.ToString()))
                );
            if (!string.IsNullOrEmpty(Description))
            {
                Dostep.Add(new XElement(M("Uwagi"), new XText(Description)));
            }
            if (Date != null)
            {
                Dostep.Add(Date.GetXml());
            }
            L.Add(Dostep);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (IsExist(e, M("Dostepnosc")))
            {
                try
                {
                    Kind = (XAccessKind)typeof(XAccessKind).GetEnumByName(e.Element(M("Dostepnosc")).Value);
                }
                catch
                {
                    // A Dostepnosc value that cannot be parsed falls back to wszystko, so one bad
                    // value does not stop the whole read.
                    Kind = XAccessKind.wszystko;
                }
            }
            if (IsExist(e, M("Data")))
            {
                // The nested Data element is parsed by a new XDate, which replaces any existing
                // Date.
                Date = (XDate)new XDate().SetXml(e.Element(M("Data")));
            }
            if (IsExist(e, M("Uwagi")))
            {
                Description = e.Element(M("Uwagi")).Value;
            }

            return this;
        }
    }
}
