/*
 * Stores where an attachment lives (a zipx path, its file name, number and internal file name) and
 * round-trips them as XML in the attachments namespace from OfficeConsts. GetXml writes one child
 * element per property and LoadXml reads the same four back, so any change to one side must be
 * matched on the other.
 */
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.XmlInfoFiles
{
    public class AttachmentLegislatorInfo         
    {
        #region [ Properties ]

        public string ZipxFilePath { get; set; }

        public string AttachmentFileName { get; set; }

        public string AttachmentNumber { get; set; }

        public string InternalFileName { get; set; }

        #endregion

        #region [ Methods ]

        public XElement GetXml()
        {
            // new XText(null) throws, so all four properties must be set before calling.
            return new XElement(N("AttachmentLegislatorInfo"),
                new XElement(N("ZipxFilePath"), new XText(ZipxFilePath)),
                new XElement(N("AttachmentFileName"), new XText(AttachmentFileName)),
                new XElement(N("AttachmentNumber"), new XText(AttachmentNumber)),
                new XElement(N("InternalFileName"), new XText(InternalFileName))
            );
        }

        /// <summary>
        /// Loading the AttachmentLegislatorInfo class from the XElement.
        /// </summary>
        /// <param name="e">An XElement to load properties.</param>
        /// <example><code>AttachmentLegislatorInfo.LoadXml(AttachmentLegislatorInfo.GetXml());</code></example>
        public AttachmentLegislatorInfo LoadXml(XElement e)
        {
            // A null or childless element leaves the properties untouched. Once the element has
            // any child, all four must be present, since a missing one makes Element return null
            // and Value throw.
            if (e != null && e.HasElements)
            {
                ZipxFilePath = e.Element(N("ZipxFilePath")).Value;
                AttachmentFileName = e.Element(N("AttachmentFileName")).Value;
                AttachmentNumber = e.Element(N("AttachmentNumber")).Value;
                InternalFileName = e.Element(N("InternalFileName")).Value;
            }

            return this;
        }
        #endregion

        #region [ Helpers ]

        private XName N(string localName)
        {
            return XName.Get(localName, OfficeConsts.xmlns_legislator_attachments);
        }

        public string GetXmlString()
        {
            // XElement.ToString writes no XML declaration, so one is prepended here.
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>" + this.GetXml().ToString();
        }

        #endregion [ Helpers ]
    }
}
