/*
 * Holds the Epuap settings of the configuration and round-trips them through XML. GetData writes
 * each property as a child element of an "Epuap" element, and LoadData reads the same child names
 * back into the properties. Because LoadData looks children up by name, the order used in GetData
 * does not matter for reading.
 */
using System;
using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class EpuapData : IConfigFileItem<EpuapData>
    {
        public string ElementName => "Epuap";

        /// <summary>
        /// Unlike the computed Default of the other models, this is a settable property with no
        /// initializer, so it is null until assigned.
        /// </summary>
        public EpuapData Default { get; set; }

        public bool TestMode { get; set; }

        public bool UseEpuapProxy { get; set; }

        public bool UseUseEpuapLocal { get; set; }

        public string ThumbPrint { get; set; }

        public string DnsIdentity { get; set; }

        public string EntityName { get; set; }

        public string EpuapProxyUrl { get; set; }

        public XElement GetData()
        {
            return new XElement(ElementName
               , new XElement("TestMode", TestMode)
               , new XElement("UseUseEpuapLocal", UseUseEpuapLocal)
               , new XElement("ThumbPrint", ThumbPrint)
               , new XElement("DnsIdentity", DnsIdentity)
               , new XElement("EntityName", EntityName)
               , new XElement("UseEpuapProxy", UseEpuapProxy)
               , new XElement("EpuapProxyUrl", EpuapProxyUrl));
        }

        public EpuapData LoadData(XElement e)
        {
            // A null element, or one with another name, leaves every property unchanged, and the
            // same instance is returned either way.
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                TestMode = e.Element("TestMode").Value().ToBool();
                UseUseEpuapLocal = e.Element("UseUseEpuapLocal").Value().ToBool();
                ThumbPrint = e.Element("ThumbPrint").Value().ToString();
                DnsIdentity = e.Element("DnsIdentity").Value().ToString();
                EntityName = e.Element("EntityName").Value().ToString();
                UseEpuapProxy = e.Element("UseEpuapProxy").Value().ToBool();
                EpuapProxyUrl = e.Element("EpuapProxyUrl").Value().ToString();
            }
            return this;
        }
    }
}
