/*
 * Deletes, at any depth under the act, run elements whose Value() is null or empty and that have
 * no child elements, changing the act in place.
 */
using CommonShared;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Enumerations;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class RemoveEmptyFragmentsController : IDisposable
    {
        public void Dispose()
        {
        }

        public XElement Execute(XElement xml)
        {
            // A run whose only content is an empty child element is kept, because both conditions
            // must hold.
            xml.Descendants(N(LegalActUnit.Run.GetElementName())).Where(x => x.Value().IsNullOrEmpty() && !x.HasElements).Remove();
            return xml;
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}
