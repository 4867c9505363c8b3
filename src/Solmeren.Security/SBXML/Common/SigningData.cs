/*
 * Holds signing settings and saves or loads them as one flat XML file with one child element per
 * property. The settings cover proxy details, source and target file names, overwrite and
 * certificate flags, the counter-sign choice and the document date. ToXmlFile and FromXmlFile use
 * the same element names, so a file written by one can be read back by the other.
 */
using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using System;
using System.Xml.Linq;

namespace Solmeren.Security.SBXML.Common
{
    public sealed class SigningData
    {
        public bool Proxy { get; set; }

        public string ProxyHost { get; set; }

        public int ProxyPort { get; set; }

        public string ProxyUserName { get; set; }

        public string ProxyPassword { get; set; }

        public string FileName { get; set; } // słownie - plik źródłowy

        public string DestFileName { get; set; }

        public bool OverwriteDestination { get; set; }

        public bool UseUnqualifiedCertificates { get; set; }

        public Signing.CounterSignOption CounterSignOption { get; set; }

        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Every string property is converted with ToString, so each must be non-null before saving
        /// or a NullReferenceException is thrown. The counter-sign option is written through ToInt,
        /// and FromXmlFile reads it back by casting that number to the enum.
        /// </summary>
        public void ToXmlFile(string fileName)
        {
            var data = new XElement("SigningData",
                            new XElement("Proxy", new XText(Proxy.ToString())),
                            new XElement("ProxyHost", new XText(ProxyHost.ToString())),
                            new XElement("ProxyPort", new XText(ProxyPort.ToString())),
                            new XElement("ProxyUserName", new XText(ProxyUserName.ToString())),
                            new XElement("ProxyPassword", new XText(ProxyPassword.ToString())),
                            new XElement("FileName", new XText(FileName.ToString())),
                            new XElement("DestFileName", new XText(DestFileName.ToString())),
                            new XElement("OverwriteDestination", new XText(OverwriteDestination.ToString())),
                            new XElement("UseUnqualifiedCertificates", new XText(UseUnqualifiedCertificates.ToString())),
                            new XElement("CounterSignOption", new XText(CounterSignOption.ToInt().ToString())),
                            new XElement("DocumentDate", new XText(new XmlDateTime(DocumentDate, false).Value))
                            );

            data.Save(fileName);
        }

        /// <summary>
        /// Fills this instance and returns it, so a call can chain from a new object. When the file
        /// is missing, nothing changes and the current values come back.
        /// </summary>
        public SigningData FromXmlFile(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                var data = XElement.Load(fileName);

                Proxy = XElementExtensions.Value(data.Element("Proxy")).ToBoolean();
                ProxyHost = XElementExtensions.Value(data.Element("ProxyHost"));
                // Unlike the other fields, this reads .Value straight from Element, so the file
                // must contain a ProxyPort element or a NullReferenceException follows.
                ProxyPort = data.Element("ProxyPort").Value.ToInt();
                ProxyUserName = XElementExtensions.Value(data.Element("ProxyUserName"));
                ProxyPassword = XElementExtensions.Value(data.Element("ProxyPassword"));
                FileName = XElementExtensions.Value(data.Element("FileName"));
                DestFileName = XElementExtensions.Value(data.Element("DestFileName"));
                OverwriteDestination = XElementExtensions.Value(data.Element("OverwriteDestination")).ToBoolean();
                UseUnqualifiedCertificates = XElementExtensions.Value(data.Element("UseUnqualifiedCertificates")).ToBoolean();
                CounterSignOption = (Signing.CounterSignOption)XElementExtensions.Value(data.Element("CounterSignOption")).ToInt();
                DocumentDate = new XmlDateTime(XElementExtensions.Value(data.Element("DocumentDate"))).Date;
            }

            return this;
        }
    }
}
