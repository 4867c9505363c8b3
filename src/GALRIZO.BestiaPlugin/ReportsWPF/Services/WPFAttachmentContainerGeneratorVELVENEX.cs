using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using System.Drawing.Printing;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    /// <summary>
    /// Attachment container that delegates to VelvenexXmlAttachment to produce the editor's attachment
    /// XML.
    /// </summary>
    public class WPFAttachmentContainerGeneratorVELVENEX : WPFAttachmentContainerGenerator
    {
        /// <summary>
        /// This overload takes a plain text title and an index number. The paper defaults to A4 and
        /// the index to 0.
        /// </summary>
        public XElement GetAttachmentXML(ILegalActMetric metric, string nr, string title,
     OrientationValues orientation, PaperKind paperKind = PaperKind.A4, int indexNr = 0)
        {
            VelvenexXmlAttachment velvenexAttachmentXml = new VelvenexXmlAttachment();
            return velvenexAttachmentXml.GetAttachmentXML(metric, nr, title, orientation, paperKind, indexNr);
        }

        /// <summary>
        /// This overload takes a prebuilt title element, whose text becomes the title, with no index number.
        /// </summary>
        public XElement GetAttachmentXML(ILegalActMetric metric, string nr, XElement title,
            OrientationValues orientation, PaperKind paperKind = PaperKind.A4)
        {
            var velvenexAttachmentXml = new VelvenexXmlAttachment();
            return velvenexAttachmentXml.GetAttachmentXML(metric, nr, title.Value, orientation, paperKind);
        }
    }
}
