using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    /// <summary>
    /// Carries the generated attachments XML and the number that names the RTF description data
    /// file.
    /// </summary>
    public class GenerateAttachmentResponseModel
    {
        /// <summary>
        /// Atrybut pozwala pozwlalaja na imporatnatcja załącznika wsatwinego do VelveNex jako plik AttachmentData{RtfDescriptinAttachmentNr}.dat właczasnego dokumentu które opisują załączniki  
        /// </summary>
        public int RtfDescriptinAttachmentNr { get; set; }
        public XElement AttachmentsXml { get; set; }

    }
}
