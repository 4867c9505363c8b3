/*
 * Finds and reads a per-user templates XML file kept under local application data, and turns it
 * into a list of template entries. Reading the path property creates the directory and, when the
 * file is missing, a file holding an empty root element. Every caller that touches the path
 * therefore has that side effect. LoadTemplates streams the file and builds an entry from each
 * matching element, while SaveTemplate hands one entry the same path to write to.
 */
using LegislatorWord.Common.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VELVENEX.Editor.Word.Magic
{
    public static class TemplateClass
    {
        /// <summary>
        /// Namespace given to the root element of a newly created file.
        /// </summary>
        public const string NAMESPACE = "http://schemas.microsoft.com/vsto/legislator";

        private static XName N(string localName)
        {
            return XName.Get(localName, NAMESPACE);
        }

        public static string LegislatorConfigDirName
        {
            get
            {
                return "Legislator";
            }
        }

        public static string LegislatorConfigDir
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    LegislatorConfigDirName);
            }
        }

        public static string LegislatorTemplatesXMLFilePath
        {
            get
            {
                var filename = "templates.xml";
                var templatesPath = Path.Combine(
                    LegislatorConfigDir,
                    @"Templates\XML");
                var xmlFilePath = Path.Combine(templatesPath, filename);

                // The flag stays true when the directory was just created or the file is absent,
                // so an existing file is never overwritten.
                bool saveContent = true;

                if (!Directory.Exists(templatesPath))
                {
                    Directory.CreateDirectory(templatesPath);
                }
                else if (File.Exists(xmlFilePath))
                {
                    saveContent = false;
                }

                if (saveContent)
                {
                    XElement content = new XElement(N("templates"));
                    content.Save(xmlFilePath);
                }

                return Path.Combine(
                       templatesPath, filename);

            }
        }

        public static LegislatorTemplateInfo LoadTemplate(XElement xElement)
        {
            if (xElement.IsNotNull())
                return new LegislatorTemplateInfo().LoadXml(xElement);

            return null;
        }

        public static List<LegislatorTemplateInfo> LoadTemplates()
        {
            List<LegislatorTemplateInfo> templates = new List<LegislatorTemplateInfo>();
            // The path getter runs on each access, so the directory and file checks repeat here
            // and again when the reader opens.
            if (LegislatorTemplatesXMLFilePath.FileExists())
            {
                // Any read or parse error is swallowed, and the method returns whatever entries
                // were added before the error.
                try
                {
                    using (XmlReader reader = XmlReader.Create(LegislatorTemplatesXMLFilePath))
                    {
                        reader.MoveToContent();
                        // MoveToContent lands on the root element, and Read steps inside it so the
                        // loop scans the root's children.
                        reader.Read();
                        while (!reader.EOF)
                        {
                            // Elements match by local name only, so their namespace is not
                            // checked. ReadFrom consumes the whole element and leaves the reader
                            // on the following node, which is why only non-matching nodes call
                            // Read.
                            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "LegislatorTemplateInfo")
                            {
                                var xElement = XNode.ReadFrom(reader) as XElement;
                                if (xElement.IsNotNull())
                                    templates.Add(LoadTemplate(xElement));
                            }
                            else
                                reader.Read();
                        }
                    }
                }
                catch { }
            }

            // Entries are sorted by Name with the default string ordering, and null names sort
            // first.
            return templates.OrderBy(x => x.Name).ToList();
        }

        public static void SaveTemplate(LegislatorTemplateInfo template)
        {
            // The getter runs before the existence check and creates the file if it was missing.
            if (template.IsNotNull() && LegislatorTemplatesXMLFilePath.FileExists())
            {
                template.Save(LegislatorTemplatesXMLFilePath);
            }
        }
    }
}
