/*
 * Represents a typed date whose value is either a single time (XDateTime, element Czas) or a range
 * (XDateTimeRange, elements Od and Do), both behind IXDate. XDate writes a Data element carrying
 * typDaty, the optional typDatyUzupelnienie and the child elements produced by its Value. On
 * reading, it picks the concrete value type by whether a Czas child exists.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Data z wybranym typem możliwy do wyrażenia jako czas lub zakres czasowy.
    /// </summary>
    public sealed class XDate : BaseElement, IRequestElement
    {
        /// <summary>
        /// Rodzaj daty.
        /// </summary>
        public XDateType Type { get; set; }

        /// <summary>
        /// Uzupełnienie rodzaju daty.
        /// </summary>
        public string TypeEx { get; set; }

        public IXDate Value { get; set; }
        
        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            var Data = new XElement(M("Data"));
            // typDaty is always written using the enum member name, so SetXml can parse it back.
            Data.Add(new XAttribute("typDaty", Type.ToString()));
            if (!string.IsNullOrEmpty(TypeEx))
            {
                Data.Add(new XAttribute("typDatyUzupelnienie", TypeEx));
            }
            // Value must be set before this call, because its elements become the children of
            // Data.
            Data.Add(Value.GetXml());
            L.Add(Data);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "typDaty"))
            {
                try
                {
                    Type = (XDateType)typeof(XDateType).GetEnumByName(GetAttribute(e, "typDaty").Value.DefaultIfNullOrEmpty(XDateType.inna.ToString()));
                }
                catch
                {
                    // A typDaty value that cannot be parsed falls back to inna. If the attribute
                    // is absent, Type is left as it is.
                    Type = XDateType.inna;
                }
            }
            if (HasAttribute(e, "typDatyUzupelnienie"))
            {
                TypeEx = GetAttribute(e, "typDatyUzupelnienie").Value;
            }

            if (IsExist(e, M("Czas")))
            {
                Value = new XDateTime().SetXml(e.Element(M("Czas"))) as XDateTime;
            }
            else
            {
                // Without Czas the element is taken as a range, and both Od and Do are expected to
                // be present. The local named Value shadows the property, hence this.Value below.
                var Value = new XDateTimeRange();
                Value.From = e.Element(M("Od")).Value;
                Value.To = e.Element(M("Do")).Value;
                this.Value = Value;
            }
            return this;
        }
    }

    public class XDateTime : BaseElement, IXDate, IRequestElement
    {
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            L.Add(
                new XElement(M("Czas"), new XText(Value))
                );
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            this.Value = e.Value;
            return this;
        }
    }

    public class XDateTimeRange : BaseElement, IXDate, IRequestElement
    {
        public string From { get; set; }

        public string To { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            L.Add(
                new XElement(M("Od"), new XText(From ?? string.Empty))
                );
            L.Add(
                new XElement(M("Do"), new XText(To ?? string.Empty))
                );
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (IsExist(e, M("Od")))
            {
                this.From = e.Element(M("Od")).Value;
            }
            if (IsExist(e, M("Do")))
            {
                this.To = e.Element(M("Do")).Value;
            }
            return this;
        }
    }
}
