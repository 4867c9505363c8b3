/*
 * Disposable factory that builds one IXmlInfo from an XElement, a number, a parent, a relation
 * type and three binary-drawing flags.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Common
{
    public interface ICreateXmlInfoController : IDisposable
    {
        IXmlInfo CreateXmlInfo(bool drawBinaryAsLink, bool drawBinaryHeader, bool drawBinaryTitle, string number, IXmlInfo parent, InternalRelationType relationType, XElement xml);
    }
}
