using Solmeren.Zipx.Package.Properties.MarkElements;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    public static class LegalActController
    {
        public const string DEFAULT_TITLE = "w sprawie ";

        /// <summary>
        /// Creates XML document with legal-act root element and necessary elements for further work.
        /// </summary>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        public static ILegalActXmlFile CreateLegalAct(XElement xmlData)
        {
            // Null input gives null rather than an empty act.
            if (xmlData != null)
            {
                return new LegalActXmlFile(xmlData);
            }
            return null;
        }

        /// <summary>
        /// Creates legal act template basing on the mark.
        /// </summary>
        /// <param name="mark"></param>
        /// <returns></returns>
        public static ILegalActXmlFile CreateLegalAct(Mark mark)
        {
            // Null mark gives null.
            if (mark != null)
            {
                return new LegalActXmlFile(mark);
            }
            return null;
        }

        /// <summary>
        /// Returns null when the package is null or holds no XML.
        /// </summary>
        internal static ILegalActXmlFile GetLegalAct(IZipxFile zipxFile)
        {
            if (zipxFile != null)
            {
                var xml = zipxFile.GetXml();
                if (xml != null)
                {
                    return CreateLegalAct(xml);
                }
            }
            return null;
        }
    }
}
