using System.Collections.Generic;
using System.Xml.Linq;

using Solmeren.OfficeMailbox.Request.Meta;

namespace Solmeren.OfficeMailbox.Request.Content
{
    /// <summary>
    /// sekcja zawiera listę adresatów do którch ma trafić pisemna korespondencja.
    /// nawiasy kwadratowe oznaczają, że sekcja jest opcjonalna
    /// wielkość liter w nazwach podelementów nie ma znaczenia
    /// <![CDATA[
    /// 	<DoWiadomosci>
    ///          <pismo>tak</pismo>
    ///          [<doWiadomosci> : #składa się z (jeżeli podane są zarówno nazwa firmy jak i identyfikator, traktowane jest jako dwa osobne wpisy) > 
    ///              <daneIdentyfikacyjne> #jeden z tagów z poniższej listy
    ///                <firma>...</firma>
    ///                <companyIdentifier>...</companyIdentifier>
    ///                <nip>...</nip>
    ///                <pesel>...</pesel>
    ///                <regon>...</regon>
    ///                <resid>...</resid>
    ///              </daneIdentyfikacyjne>
    ///          </doWiadomosci>
    ///          [<doWiadomosci>...</doWiadomosci>] 
    ///          [<nadPodpisem>...</nadPodpisem>]
    ///          [<kluczPublicznyDoSzyfrowania></kluczPublicznyDoSzyfrowania>]
    /// 	</DoWiadomosci>
    /// ]]>
    /// </summary>
    public sealed class XToReceiveMessages : BaseElement, IRequestElement
    {
        /// <summary>
        /// The list order is kept as the order of entries in DoWiadomosci.
        /// </summary>
        public List<XEntity> Entity { get; private set; }

        public XToReceiveMessages()
        {
            Entity = new List<XEntity>();
        }

        /// <summary>
        /// DoWiadomosci is written even with no entries. Each entity adds whatever elements its own
        /// GetXml returns.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            XElement xElement = new XElement(W("DoWiadomosci"));
            
            foreach (XEntity element in Entity)
            {
                xElement.Add(element.GetXml());
            }

            L.Add(xElement);
            return L;
        }

        /// <summary>
        /// Replaces existing entries. Every direct child, whatever its name, is passed to
        /// XEntity.SetXml.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            Entity = new List<XEntity>();

            foreach (XElement el in e.Elements())
            {
                Entity.Add(new XEntity().SetXml(el) as XEntity);
            }

            return this;
        }
    }
}
