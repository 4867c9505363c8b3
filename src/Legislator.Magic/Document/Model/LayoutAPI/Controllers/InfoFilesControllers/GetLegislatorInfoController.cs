/*
 * Resolves the LegislatorInfo of a Word document by trying sources in a fixed order. First come
 * the config.txt cases from the path controller, then the in-memory list keyed by the document's
 * full name. Last is a custom XML part, read only for documents under the temp Legislator folder.
 * The first source that applies decides the result, and null means none did.
 */
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.EditRedaction;
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;
using System.IO;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    public class GetLegislatorInfoController : IDisposable
    {
        public LegislatorInfo Execute(global::Microsoft.Office.Interop.Word.Document document)
        {
            LegislatorInfo legislatorInfo = null;

            var filesPathsController = new GetFilesPathsFromFileOpenedByLegislatorController(document.FullName);

            // The Redaction case and the saved case both build a LegislatorInfo with only the zipx
            // path from config.txt.
            if (filesPathsController.IsDocumentOpenedByLegislatorFromRedaction())
            {
                return new LegislatorInfo { ZipxFilePath = filesPathsController.GetExternalZipxFilePath() };
            }

            // A marked document with no config.txt has no zipx yet, so null is returned without
            // checking the other sources.
            if (filesPathsController.IsDocumentNotSavedAndHasBeenCreatedAndOpenedByLegislator())
            {
                return null;
            }

            if (filesPathsController.IsDocumentAlreadySavedAndHasBeenOpenedOnlyByLegislator())
            {
                return new LegislatorInfo { ZipxFilePath = filesPathsController.GetExternalZipxFilePath() };
            }

            // The in-memory list is matched on the exact FullName string.
            using (var controller = new GetLegislatorInfoExController())
            {
                legislatorInfo = controller.Execute(document.FullName);
            }

            if (legislatorInfo.IsNotNull())
            {
                return legislatorInfo;
            }

            // For example a path under "...\Temp\Legislator\" passes; documents elsewhere never
            // have their custom XML read here.
            if (document.FullName.Contains(Path.Combine(Path.GetTempPath(), "Legislator")))
            {
                var customXmlParts = document.CustomXMLParts
                        .SelectByNamespace(@"http://schemas.microsoft.com/vsto/legislator-magic-premium");

                if (customXmlParts.IsNotNull() && customXmlParts.Count > 0)
                {
                    XElement xml = XElement.Parse(customXmlParts[1].XML);

                    return new LegislatorInfo().LoadXml(xml);
                }
            }

            return null;
        }

        public void Dispose()
        {
        }
    }
}
