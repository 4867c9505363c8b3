/*
 * Builds IXmlInfo records by copying each argument onto a new XmlInfo, one fresh object per call.
 * Dispose does nothing, so disposing the controller frees no state.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Common
{
    public class CreateXmlInfoController : ICreateXmlInfoController, IDisposable
    {
        /// <summary>
        /// Empty because the controller keeps no fields, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public IXmlInfo CreateXmlInfo(bool drawBinaryAsLink, bool drawBinaryHeader, bool drawBinaryTitle, string number, IXmlInfo parent, InternalRelationType relationType, XElement xml)
        {
            return new XmlInfo()
            {
                DrawBinaryAsLink = drawBinaryAsLink,
                DrawBinaryHeader = drawBinaryHeader,
                DrawBinaryTitle = drawBinaryTitle,
                Number = number,
                Parent = parent,
                RelationType = relationType,
                Xml = xml
            };
        }
    }
}
