/*
 * Stores attachment data in a Word document's custom XML. It reads any existing attachment part
 * and overwrites its four fields, or builds a new object with them. It then deletes the old part
 * and adds the new XML. The returned object matches what was written.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using Microsoft.Office.Interop.Word;
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    public class SetAttachmentLegislatorInfoController : IDisposable
    {
        public AttachmentLegislatorInfo Execute(global::Microsoft.Office.Interop.Word.Document document, string zipxFilePath, string attachmentFileName, string attachemntNumber, string internalFileName)
        {
            AttachmentLegislatorInfo attachmentLegislatorInfo = null;

            using (var controller = new GetAttachmentLegislatorInfoController())
            {
                attachmentLegislatorInfo = controller.Execute(document);
            }

            // Updating the loaded object keeps any other values LoadXml read from the old part.
            if (attachmentLegislatorInfo.IsNotNull())
            {
                attachmentLegislatorInfo.ZipxFilePath = zipxFilePath;
                attachmentLegislatorInfo.AttachmentFileName = attachmentFileName;
                attachmentLegislatorInfo.AttachmentNumber = attachemntNumber;
                attachmentLegislatorInfo.InternalFileName = internalFileName;
            }
            else
            {
                attachmentLegislatorInfo = new AttachmentLegislatorInfo
                {
                    ZipxFilePath = zipxFilePath,
                    AttachmentFileName = attachmentFileName,
                    AttachmentNumber = attachemntNumber,
                    InternalFileName = internalFileName
                };
            }

            // The old part is deleted before the new one is added, because the getter reads only
            // the first match and could otherwise return stale data.
            using (var controller = new DeleteAttachmentLegislatorInfoController())
            {
                controller.Execute(document);
            }

            document.CustomXMLParts.Add(attachmentLegislatorInfo.GetXmlString());

            return attachmentLegislatorInfo;
        }

        public void Dispose()
        {
        }
    }
}
