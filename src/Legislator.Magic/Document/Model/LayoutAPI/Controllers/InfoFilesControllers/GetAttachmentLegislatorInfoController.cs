/*
 * Reads the first attachments-namespace custom XML part of a Word document into an
 * AttachmentLegislatorInfo, or returns null if there is none.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    public class GetAttachmentLegislatorInfoController : IDisposable
    {
        public AttachmentLegislatorInfo Execute(global::Microsoft.Office.Interop.Word.Document document)
        {
            var customXmlParts = document.CustomXMLParts
                    .SelectByNamespace(@"http://schemas.microsoft.com/vsto/legislator-magic-premium/attachments");

            if (customXmlParts.IsNotNull() && customXmlParts.Count > 0)
            {
                // The part's XML text is parsed as a whole; XElement.Parse throws if the text is
                // not well-formed.
                XElement xml = XElement.Parse(customXmlParts[1].XML);

                return new AttachmentLegislatorInfo().LoadXml(xml);
            }

            return null;
        }

        public void Dispose()
        {
        }
    }
}
