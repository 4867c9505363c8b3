/*
 * File handling for the Bestia XML. It finds the path either directly or through a dialog, and
 * saves into a zipx file. It also writes RTF text and generated legal-act XML out, and returns a
 * save file path.
 */
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IBestiaXMLFileRepoService
    {
        string GetPathToBestiaXML();
        void RequestDocumentSaving();
        void SaveBestaXMLInZipxFile(string pathToXmlFile);
        string SaveRtfTextToFile(string fileContent);
        string SaveGeneratedLegalActXMLToTempFolder(XElement actXml);
        string GetSaveFilePath();
        string GetPathToBestiaXMLShowDialog();
    }
}
