/*
 * Bundles the inputs of one redaction export. The constructor saves the act XML to tempakt.xml in
 * the temp folder at once, so the folder must exist and any earlier copy is overwritten. It then
 * derives the redaction settings and the merged document options from the settings XML and the
 * zipx options.
 */
using System.Xml.Linq;


using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Export.Redaction.Abstract;
using System.IO;
using VELVENEX.Export.Redaction.PDF;

namespace VELVENEX.Export.Redaction
{
   public class ExportConfiguration : IExportConfiguration
   {
      public string TempFolder { get; set; }
      public XElement LegalActXml { get; set; }
      public string XmlFilePath { get; set; }
      public IRedactionSettings RedactionSettings { get; set; }
      public DocumentOptionsData MargedOptionsLapxAndRedaction { get; set; }
      public XElement RedactionSettinsXml { get; set; }
      public ExportConfiguration(XElement legalActXml, DocumentOptionsData zipxOptions, XElement redactionSettingsxml, string tempFolder)
      {
         this.LegalActXml = legalActXml;
         XmlFilePath = Path.Combine(tempFolder, "tempakt.xml");
         legalActXml.Save(XmlFilePath);

         RedactionSettinsXml = redactionSettingsxml;
         TempFolder = tempFolder;
         // Both RedactionSettings and the merged options come from this single
         // GetRedactionSettings call.
         var settings= VELVENEX.Export.ControllerLegislator.GetRedactionSettings(redactionSettingsxml, zipxOptions);
         MargedOptionsLapxAndRedaction = settings.RedactionDocumentOptionsData;
         RedactionSettings = settings;
      }

   }
}
