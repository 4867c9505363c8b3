/*
 * An element that writes itself out as XML elements and reads its state back from one element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request
{
    public interface IRequestElement
    {
        IEnumerable<XElement> GetXml();

        BaseElement SetXml(XElement e);
    }
}
