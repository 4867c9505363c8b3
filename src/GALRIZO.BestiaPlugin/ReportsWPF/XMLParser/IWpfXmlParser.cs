/*
 * Parses a PlaningDocumentModel either from a file path or from an XElement already in memory.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    public interface IWpfXmlParser
    {
        PlaningDocumentModel GetModel(string path);

        PlaningDocumentModel GetModel(XElement xml);
    }
}
