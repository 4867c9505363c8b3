using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Solmeren.ePUAP.Client;


namespace Solmeren.ePUAP.Models.Generated
{
    /// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(DokumentTyp))]
	[GeneratedCodeAttribute("svcutil", "4.5.0.0")]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2017/10/24/4566/")]
	public abstract partial class BazowyObiektTyp
    {
		public string Serialize(bool format = false)
		{
			XmlSerializer xs = new XmlSerializer(typeof(DokumentTyp));
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add("wnio", @"http://crd.gov.pl/wzor/2017/10/24/4566/");
			ns.Add("meta", @"http://crd.gov.pl/xml/schematy/meta/2009/11/16/");
			ns.Add("str", @"http://crd.gov.pl/xml/schematy/struktura/2009/11/16/");
			ns.Add("oso", @"http://crd.gov.pl/xml/schematy/osoba/2009/11/16/");
			ns.Add("inst", @"http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/");
			ns.Add("adr", @"http://crd.gov.pl/xml/schematy/adres/2009/11/09/");
			string xmlString = "";

			using (UTF8StringWriter stringWriter = new UTF8StringWriter())
			{
				using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter))
				{
					xs.Serialize(xmlWriter, this, ns);
					xmlString = stringWriter.ToString();
				}
			}

			if (format)
			{
				xmlString = PrintXML(xmlString);
			}

			return  xmlString;
		}

		public string PrintXML(String xml)
		{
			String result = "";

			MemoryStream mStream = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(mStream, Encoding.Unicode);
			XmlDocument document = new XmlDocument();

			try
			{
				// Load the XmlDocument with the XML.
				document.LoadXml(xml);

				writer.Formatting = System.Xml.Formatting.Indented;

				// Write the XML into a formatting XmlTextWriter
				document.WriteContentTo(writer);
				writer.Flush();
				mStream.Flush();

				// Have to rewind the MemoryStream in order to read
				// its contents.
				mStream.Position = 0;

				// Read MemoryStream contents into a StreamReader.
				StreamReader sReader = new StreamReader(mStream);

				// Extract the text from the StreamReader.
				result = sReader.ReadToEnd();
			}
			catch (XmlException)
			{

			}

			mStream.Close();
			writer.Close();

			return result;
		}
    }

}
