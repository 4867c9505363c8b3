/*
 * Defines the uploadFile request and its answer as XML-serializable types in the file repository
 * namespace. The request's elements form the SOAP body and it adds no header entries. The answer
 * reads fileId back through EpuapClient.Deserialize, while Success, Exception and Error are filled
 * by the client, not by the XML.
 */
using System;
using System.Xml.Serialization;
using Solmeren.ePUAP.Client.Base;
using Solmeren.ePUAP.Client.Shared.Models;

namespace Solmeren.ePUAP.Client.FileRepo.Models
{
    /// <summary>
    /// "uploadFile": a file (its content in base64) put into the file repository.
    /// </summary>
    [XmlRoot("uploadFile", Namespace = EpuapClient.FileRepoNamespace)]
    public class UploadFileParam : IRequest
    {
        /// <summary>
        /// File is plain text in the XML, so the content must already be encoded, as the base64
        /// text Base64Helper produces.
        /// </summary>
        [XmlElement("file")]
        public string File { get; set; }

        [XmlElement("filename")]
        public string FileName { get; set; }

        [XmlElement("mimeType")]
        public string MimeType { get; set; }

        [XmlElement("encoding")]
        public string Encoding { get; set; }

        [XmlElement("subject")]
        public string Subject { get; set; }

        [XmlIgnore]
        public string SOAPAction => "uploadFile";

        /// <summary>
        /// A new empty array on every read, so BuildEnvelope adds nothing to the header for an
        /// upload.
        /// </summary>
        [XmlIgnore]
        public HeaderAttribute[] HeaderAttributes => new HeaderAttribute[0];
    }

    /// <summary>
    /// The repository's answer: the id (address) of the stored file.
    /// </summary>
    [XmlRoot("uploadFileResponse", Namespace = EpuapClient.FileRepoNamespace)]
    public class UploadFileRequestResponse : IResponse<UploadFileRequestResponse>
    {
        [XmlElement("fileId")]
        public string FileId { get; set; }

        [XmlIgnore]
        public bool Success { get; set; }

        [XmlIgnore]
        public Exception Exception { get; set; }

        [XmlIgnore]
        public FaultModel Error { get; set; }

        public UploadFileRequestResponse DeserializeSOAP(string soapResponse, out FaultModel fault)
        {
            // Returns null on a fault, leaving the fault in the out parameter; otherwise the
            // payload must have the root uploadFileResponse in the file repository namespace.
            return EpuapClient.Deserialize<UploadFileRequestResponse>(soapResponse, out fault);
        }
    }
}
