using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XIdentifier : BaseElement, IRequestElement
    {
        /// <summary>
        /// Typ identyfikatora (&quot;zewnętrzny&quot; - znak sprawy, &quot;uniepowaznienie&quot; - identyfikator pisma
        /// uprawniającego, &quot;ident_pisma_wlasciwy&quot; - identyfikator pisma, na które odpowiada &quot;829&quot;, &quot;lokalny&quot; - identyfikator lokalny Urzędu,
        /// &quot;certyfikatu&quot; - identyfikator certyfikatu użytego do poświadczenia, &quot;inicjatora&quot; - identyfikator przesyłający dekretację pisma, &quot;odbiorcy&quot; - identyfikator wyznaczony do obsługi pisma na etapach przetwarzania pisma).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Wartość łańcuchowa odpowiadająca typowi identyfikatora.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Właściciel znaku sprawy.
        /// </summary>
        public XEntity Entity { get; set; }
        
        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // A null Value is written as an empty Wartosc element, so the element is always
            // present.
            var xmlElem = new XElement(M("Identyfikator"), 
                new XAttribute("typIdentyfikatora", Type),
                new XElement(M("Wartosc"), new XText(Value == null ? string.Empty : Value))
                );

            // The owning entity is nested as a Podmiot element only when set.
            if (Entity != null)
            {
                xmlElem.Add(Entity.GetXml());
            }

            this.L.Add(xmlElem);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasAttribute(e, "typIdentyfikatora"))
            {
                Type = GetAttribute(e, "typIdentyfikatora").Value;
            }
            if (IsExist(e, M("Wartosc")))
            {
                Value = ge(e, M("Wartosc")).Value;
            }
            if (IsExist(e, M("Podmiot")))
            {
                Entity = new XEntity().SetXml(ge(e, M("Podmiot"))) as XEntity;
            }

            return this;
        }
    }
}
