/*
 * Records a document's docx-to-zipx pairing in the in-memory list every time. It also writes that
 * pairing into the document's custom XML when the document has no signatures and no protection.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    public class SetLegislatorInfoController : IDisposable
    {
        public LegislatorInfo Execute(Microsoft.Office.Interop.Word.Document document, string zipxFilePath)
        {
            LegislatorInfo legislatorInfo = null;

            using (var controller = new AppendToLegislatorInfoExListController())
            {
                legislatorInfo = controller.Execute(new LegislatorInfoEx { DocxFilePath = document.FullName, ZipxFilePath = zipxFilePath });
            }

            // For a signed or protected document only the in-memory list changes, and the
            // document's custom XML is left as it was.
            if (document.Signatures.Count == 0)
            {
                if (document.ProtectionType == Microsoft.Office.Interop.Word.WdProtectionType.wdNoProtection)
                {
                    // The old part is removed first so the document holds one current part in this
                    // namespace.
                    using (var controller = new DeleteLegislatorInfoController())
                    {
                        controller.Execute(document);
                    }

                    document.CustomXMLParts.Add(legislatorInfo.GetXmlString());
                }
            }

            return legislatorInfo;
        }

        public void Dispose()
        {
        }
    }
}
