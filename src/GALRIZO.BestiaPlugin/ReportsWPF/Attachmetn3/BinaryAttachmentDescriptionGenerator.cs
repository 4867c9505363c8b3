using System.Xml.Linq;

using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using GALRIZO.BestiaPlugin.Service;



namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachmetn3
{
    public class BinaryAttachmentDescriptionGenerator
    {
        /// <summary>
        /// nr goes into both the attachment number and the binary file name, so "3" gives
        /// AttachmentData3.dat.
        /// </summary>
        public XElement GetAttachmentXML(ILegalActMetric metric, string nr, string title)
        {
            //Pozycja 3 załącznika 3
            string binaryFileName = string.Format(@"AttachmentData{0}.dat", nr);

            // The formatter has to be passed into VelvenexXmlAttachment, which builds an attachment not
            // tied to the act.
            var formatter = new DescriptionTextFormater();
            var attachmentGenerator = new VelvenexXmlAttachment(formatter);
            return attachmentGenerator.GetAttachmentXMLWitoutToAct(metric, nr, title, binaryFileName);
        }
    }
}
