/*
 * Removes from a Word document the first custom XML part in the attachments namespace, if there is
 * one.
 */
using Microsoft.Office.Interop.Word;
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    public class DeleteAttachmentLegislatorInfoController : IDisposable
    {
        public void Execute(global::Microsoft.Office.Interop.Word.Document document)
        {
            var customXmlParts = document.CustomXMLParts
                    .SelectByNamespace(@"http://schemas.microsoft.com/vsto/legislator-magic-premium/attachments");

            if (customXmlParts.IsNotNull() && customXmlParts.Count > 0)
            {
                // Office collections are 1-based, so [1] is the first match; only one part is
                // removed even if several exist.
                customXmlParts[1].Delete();
            }
        }

        public void Dispose()
        {
        }
    }
}
