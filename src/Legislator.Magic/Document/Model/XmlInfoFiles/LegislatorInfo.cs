/*
 * Stores a zipx file path and round-trips it as a single-child XML element in the namespace that
 * OfficeConsts.xmlns_legislator names. LoadXml expects what GetXml writes and returns the same
 * instance.
 */
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.XmlInfoFiles
{
    public class LegislatorInfo
    {
        #region [ Properties ]

        public string ZipxFilePath { get; set; }

        #endregion

        #region [ Methods ]

        public XElement GetXml()
        {
            // new XText(null) throws, so ZipxFilePath must be set before calling.
            return new XElement(N("LegislatorInfo"),
                new XElement(N("ZipxFilePath"), new XText(ZipxFilePath))
            );
        }

        /// <summary>
        /// Loading the LegislatorInfo class from the XElement.
        /// </summary>
        /// <param name="e">An XElement to load properties.</param>
        /// <example><code>LegislatorInfo.LoadXml(LegislatorInfo.GetXml());</code></example>
        public LegislatorInfo LoadXml(XElement e)
        {
            // A null or childless element changes nothing. An element with children but no
            // ZipxFilePath child makes Value throw.
            if (e != null && e.HasElements)
            {
                ZipxFilePath = e.Element(N("ZipxFilePath")).Value;
            }

            return this;
        }
        #endregion

        #region [ Helpers ]

        private XName N(string localName)
        {
            return XName.Get(localName, OfficeConsts.xmlns_legislator);
        }

        public string GetXmlString()
        {
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>" + this.GetXml().ToString();
        }

        #endregion [ Helpers ]
    }
}
