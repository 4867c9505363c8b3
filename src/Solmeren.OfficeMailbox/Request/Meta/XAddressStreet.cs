/*
 * Converts a street name and an optional street kind to and from an Ulica XML element. The kind
 * travels as the rodzajUlicy attribute and the name as the element text.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using Services.OfficeMailboxService;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Informacje o nazwie ulicy.
    /// </summary>
    public sealed class XAddressStreet : BaseElement, IRequestElement
    {
        /// <summary>
        /// Rodzaj ulicy.
        /// </summary>
        public StreetSymbol Type { get; set; }

        /// <summary>
        /// Nazwa ulicy
        /// </summary>
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            if (Value == null)
            {
                // A null name is stored back as empty, so reading Value after GetXml returns an
                // empty string instead of null.
                Value = string.Empty;
            }
            XElement Ulica = new XElement(A("Ulica"), new XText(Value));
            // StreetSymbol.none means no kind, so the attribute is left out.
            if (Type != StreetSymbol.none)
            {
                Ulica.Add(new XAttribute("rodzajUlicy", this.Type.ToString()));
            }
            L.Add(Ulica);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e,"rodzajUlicy"))
            {
                try
                {
                    Type = (StreetSymbol)typeof(StreetSymbol).GetEnumByName(GetAttribute(e, "rodzajUlicy").Value.DefaultIfNullOrEmpty(StreetSymbol.UL.ToString()));
                }
                catch
                {
                    // A value that cannot be parsed falls back to UL. When the attribute is
                    // absent, Type keeps its current value.
                    Type = StreetSymbol.UL;
                }
            }
            Value = e.Value;
            return this;
        }
    }
}
