/*
 * Removes from a Word document the first custom XML part in the namespace that stores
 * LegislatorInfo, if there is one.
 */
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    public class DeleteLegislatorInfoController : IDisposable
    {
        public void Execute(global::Microsoft.Office.Interop.Word.Document document)
        {
            var customXmlParts = document.CustomXMLParts
                    .SelectByNamespace(@"http://schemas.microsoft.com/vsto/legislator-magic-premium");

            if (customXmlParts.IsNotNull() && customXmlParts.Count > 0)
            {
                // Office collections start at 1, so this deletes only the first match and leaves
                // any further ones.
                customXmlParts[1].Delete();
            }
        }

        public void Dispose()
        {
        }
    }
}
