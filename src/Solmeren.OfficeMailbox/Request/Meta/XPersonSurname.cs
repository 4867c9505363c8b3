/*
 * Maps one surname and its segment to and from a Nazwisko element. The element's text is the
 * surname, and its rodzajCzlonu attribute names the segment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XPersonSurname : BaseElement, IRequestElement
    {
        /// <summary>
        /// Rodzaj członu (&quot;pierwszy&quot;, &quot;drugi&quot;).
        /// </summary>
        public XSurnameSegment Segment { get; set; }

        /// <summary>
        /// Nazwisko osoby posiadającej przypisany typ identyfikatora (wyłącznie ciąg znaków alfabetu polskiego).
        /// </summary>
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            var xmlElem = new XElement(O("Nazwisko"), new XText(Value != null ? Value : string.Empty));
            
            // Segment none means no attribute is written. A null Value is written as empty text.
            if (Segment != XSurnameSegment.none)
            {
                xmlElem.Add(new XAttribute("rodzajCzlonu", Segment.ToString()));
            }

            this.L.Add(xmlElem);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "rodzajCzlonu"))
            {
                try
                {
                    // Any failure while turning the attribute text into a segment falls back to
                    // pierwszy. Without the attribute, Segment keeps its current value.
                    Segment = ((XSurnameSegment)typeof(XSurnameSegment).GetEnumByName(CommonSharedXAttributeExtensions.Value(GetAttribute(e, "rodzajCzlonu"), "pierwszy")));
                }
                catch
                {
                    Segment = XSurnameSegment.pierwszy;
                }
            }
            Value = e.Value;

            return this;
        }

        /// <summary>
        /// Builds a first-segment surname; for example, Create("Abc") gives Value Abc with Segment
        /// pierwszy.
        /// </summary>
        internal static XPersonSurname Create(string lastName)
        {
            return new XPersonSurname { Value = lastName, Segment = XSurnameSegment.pierwszy };
        }
    }
}
