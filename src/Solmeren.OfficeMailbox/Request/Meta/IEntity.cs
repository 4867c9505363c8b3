using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    /// <summary>
    /// The entity (podmiot) of a request: an institution or a person, written as its XML.
    /// </summary>
    public interface IEntity
    {
        IEnumerable<XElement> GetXml();
    }

    /// <summary>
    /// A date of a request: a point in time or a range, written as its XML.
    /// </summary>
    public interface IXDate
    {
        IEnumerable<XElement> GetXml();
    }
}
