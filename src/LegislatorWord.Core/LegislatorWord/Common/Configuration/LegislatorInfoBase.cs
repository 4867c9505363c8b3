/*
 * Serializes the paths and template flags of a document session into a namespaced XML element and
 * reads them back. GetXml writes the element, GetXmlString prefixes it with an XML declaration,
 * and LoadXml fills an instance from such an element. When IsTemplate is set, a nested
 * template-info element travels inside the same element. Dispose holds no resources and does
 * nothing.
 */
using System;


using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.Common.Configuration
{
    public class LegislatorInfoBase:IDisposable
    {
        /// <summary>
        /// LegislatorTemplateInfo builds its element names from this same namespace, so the nested
        /// template element matches what LoadXml looks up here.
        /// </summary>
        public const string NAMESPACE = "http://schemas.microsoft.com/vsto/legislator";
        /// <summary>
        /// Identyfikator wzorca
        /// </summary>
        public string TemplateId { get; set; }

        /// <summary>
        /// Katalog do przechowywania zawartości dokumentu
        /// </summary>
        public string DocxTempDirectory { get; set; }

        /// <summary>
        /// Ścieżka do pliku Zip
        /// </summary>
        public string ZipxFilePath { get; set; }

        /// <summary>
        /// Ścieżka do pliku Docx
        /// </summary>
        public string DocxFilePath { get; set; }

        /// <summary>
        /// Wzorzec
        /// </summary>
        public bool IsTemplate { get; set; }

        /// <summary>
        /// Informacje o wzorcu
        /// </summary>
        public LegislatorTemplateInfo TemplateInfo { get; set; }

        /// <summary>
        /// Ścieżka zapisu pliku z instrukcją
        /// </summary>
        public string CommandLineFilePath { get; set; }

        /// <summary>
        /// Pobiera xml
        /// </summary>
        /// <returns></returns>
        public XElement GetXml()
        {
            // ZipxFilePath and DocxFilePath are passed straight to XText, which rejects null, so
            // both must be set before calling. CommandLineFilePath and TemplateId fall back to an
            // empty string when IsNotNull reports them as null.
            var element = new XElement(N("LegislatorInfo"),
                new XAttribute("IsTemplate", this.IsTemplate),
                new XElement(N("ZipxFilePath"), new XText(this.ZipxFilePath)),
                new XElement(N("DocxFilePath"), new XText(this.DocxFilePath)),
                new XElement(N("CommandLineFilePath"),new XText(this.CommandLineFilePath.IsNotNull() ? this.CommandLineFilePath : String.Empty)),
                new XElement(N("TemplateId"), new XText(this.TemplateId.IsNotNull()?this.TemplateId:String.Empty)));

            // Template info is written only for a template that actually carries info; LoadXml
            // reads it back only when the IsTemplate attribute is true.
            if (this.IsTemplate && this.TemplateInfo!=null)
            {
                element.Add(this.TemplateInfo.GetXml());
            }
            return element;
        }

        /// <summary>
        /// Returns this so it can be chained after construction. A null or childless element leaves
        /// every property unchanged. ZipxFilePath and DocxFilePath children are required; a missing
        /// one throws out of the method.
        /// </summary>
        protected LegislatorInfoBase LoadXml(XElement e)
        {
            if (e != null && e.HasElements)
            {
                this.ZipxFilePath = e.Element(N("ZipxFilePath")).Value;
                this.DocxFilePath = e.Element(N("DocxFilePath")).Value;
                // CommandLineFilePath is optional: a missing element is swallowed here, and the
                // property keeps its previous value.
                try
                {
                    this.CommandLineFilePath = e.Element(N("CommandLineFilePath")).Value;
                }
                catch { }
                

                if (e.Attribute("IsTemplate") != null)
                {
                    // GetXml writes the bool as "true" or "false", and Convert.ToBoolean parses
                    // either one regardless of case.
                    this.IsTemplate = Convert.ToBoolean(e.Attribute("IsTemplate").Value);
                    if (this.IsTemplate)
                    {
                        // If no LegislatorTemplateInfo child exists, FirstOrDefault yields null
                        // and LoadXml returns an instance holding only the constructor defaults.
                        this.TemplateInfo = new LegislatorTemplateInfo().LoadXml(e.Elements(N("LegislatorTemplateInfo")).FirstOrDefault());
                    }
                }

                // A missing TemplateId becomes an empty string rather than null, which matches
                // what GetXml writes for a null id.
                if (e.Element(N("TemplateId")) != null)
                {
                    this.TemplateId = e.Element(N("TemplateId")).Value;
                }
                else
                {
                    this.TemplateId = String.Empty;
                }

            }
            return this;
        }

        public string GetXmlString()
        {
            // XElement.ToString omits the declaration, so it is prepended by hand.
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>" + this.GetXml().ToString();
        }

        /// <summary>
        /// Only element names are namespaced; the IsTemplate attribute stays in no namespace.
        /// </summary>
        protected XName N(string localName)
        {
            return XName.Get(localName, NAMESPACE);
        }

        public void Dispose()
        {
        }
    }
}
