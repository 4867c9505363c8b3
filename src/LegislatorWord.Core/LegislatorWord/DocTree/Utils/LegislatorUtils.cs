/*
 * Resolves the add-in's folders under the user's local application data directory, and the
 * templates XML file inside them. Apart from the root LegislatorConfigDir, each getter creates its
 * directory if it is missing, so reading a path property changes the disk. The XML file getter
 * also writes an empty templates document when none exists. N qualifies XML element names with the
 * NAMESPACE constant.
 */
using System.IO;
using System.Xml.Linq;

namespace LegislatorWord.DocTree.Utils
{
    public static class LegislatorUtils
    {
        public const string NAMESPACE = "http://schemas.microsoft.com/vsto/legislator";

        public static string LegislatorConfigDirName
        {
            get
            {
                return "Legislator";
            }
        }

        /// <summary>
        /// Only combines the path; unlike the other getters it never creates the folder.
        /// </summary>
        public static string LegislatorConfigDir
        {
            get
            {
                return Path.Combine(
                        System.Environment.GetFolderPath(
                        System.Environment.SpecialFolder.LocalApplicationData),
                        LegislatorConfigDirName);
            }
        }

        public static string LegislatorWordConfigDir
        {
            get
            {
                if (!Directory.Exists(LegislatorConfigDir))
                {
                    Directory.CreateDirectory(LegislatorConfigDir);
                }
                string word = Path.Combine(LegislatorConfigDir, "LegislatorWord");
                if (!Directory.Exists(word))
                {
                    Directory.CreateDirectory(word);
                }

                return word;
            }
        }

        /// <summary>
        /// Goes through LegislatorWordConfigDir, which creates the root and LegislatorWord folders
        /// before Logs is appended.
        /// </summary>
        public static string LegislatorLogsPath
        {
            get
            {
                string path = Path.Combine(LegislatorWordConfigDir, "Logs");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        public static string LegislatorUserTemplatesPath
        {
            get
            {
                // Directory.CreateDirectory creates every missing folder on the path, so Templates
                // and UserTemplates both appear even when the root does not exist yet.
                string path = Path.Combine(LegislatorConfigDir, "Templates\\UserTemplates");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        public static string LegislatorTemplatesPath
        {
            get
            {
                string path = Path.Combine(LegislatorConfigDir, "Templates");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        public static string LegislatorTemplatesXMLDirectoryPath
        {
            get
            {
                string path = Path.Combine(LegislatorConfigDir, "Templates\\XML");

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        /// <summary>
        /// If the XML folder had to be created, or it exists without the file, a file with one
        /// empty templates root element in NAMESPACE is saved. An existing file is never
        /// overwritten.
        /// </summary>
        public static string LegislatorTemplatesXMLFilePath
        {
            get
            {
                string xmlFile = "templates.xml";
                string xmlDir = Path.Combine(LegislatorConfigDir, "Templates\\XML");
                string pathXML = Path.Combine(xmlDir, xmlFile);
                bool createXML = true;

                if (!Directory.Exists(xmlDir))
                {
                    Directory.CreateDirectory(xmlDir);
                }
                else if (File.Exists(pathXML))
                {
                    createXML = false;
                }

                if (createXML)
                {
                    XElement itemList = new XElement(N("templates"));
                    itemList.Save(pathXML);
                }

                return Path.Combine(xmlDir, xmlFile);
            }
        }

        private static XName N(string localName)
        {
            return XName.Get(localName, NAMESPACE);
        }
    }
}
