/*
 * Loads the redaction settings for a Word document. It looks up the document's legislator info,
 * fetches the settings entry from that info's zipx package through the API controller, and parses
 * the XML into a RedactionMetricModel.
 */
using System.IO;
using System.Xml.Linq;
using LegislatorWord.AddIn.Services.RedactionMetric;
using LegislatorWord.Configuration;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using File=System.IO.File;

namespace LegislatorWord.AddIn.Services
{
    internal partial class RedactionSettingsXmlFileExtracterService
    {
        /// <summary>
        /// Path of the settings entry inside the zipx package.
        /// </summary>
        public const string ZIPX_RedactionSettingsFileName = "Properties/Redaction.xml";

        public RedactionSettingsXmlFileExtracterService(ILegislatorInfoController legislatorInfoController)
        {
            _legislatorInfoController = legislatorInfoController;
        }

        /// <summary>
        /// No exception is caught here, so failures in the lookup, fetch or parse reach the caller.
        /// </summary>
        public RedactionMetricModel GetRedactionMetric(Microsoft.Office.Interop.Word.Document doc)
        {
            var redactionSettingsService = new RedactionSettingsXmlService();

            var legislatorInfo = _legislatorInfoController.GetLegislatorInfo(doc);

            var content = _legislatorInfoController.ApiController.GetFile(legislatorInfo.ZipxFilePath,
                ZIPX_RedactionSettingsFileName);
            var redactionSettingsXml = content.ToXElement();

            var model = redactionSettingsService.ParseRedactionMetricModel(redactionSettingsXml);
            return model;
        }
    }
}
