using System;
using System.Xml.Serialization;
using Solmeren.ePUAP.Client.Base;
using Solmeren.ePUAP.Client.Shared.Models;

namespace Solmeren.ePUAP.Client.PostBox.Models
{
    /// <summary>
    /// A document sent to a box or handed back with an answer (the UPP).
    /// </summary>
    public class DocumentType
    {
        [XmlElement("nazwaPliku")]
        public string NazwaPliku { get; set; }

        [XmlElement("typPliku")]
        public string TypPliku { get; set; }

        [XmlElement("zawartosc")]
        public byte[] Zawartosc { get; set; }
    }

    /// <summary>
    /// "nadaj": send a document to the box AdresSkrytki; the answers go to AdresOdpowiedzi. The
    /// sending entity travels in the header.
    /// </summary>
    [XmlRoot("ReqNadaj", Namespace = EpuapClient.TypesNamespace)]
    public class NadajRequest : IRequest
    {
        [XmlElement("adresSkrytki")]
        public string AdresSkrytki { get; set; }

        [XmlElement("adresOdpowiedzi")]
        public string AdresOdpowiedzi { get; set; }

        [XmlElement("czyProbne")]
        public bool CzyProbne { get; set; }

        [XmlElement("daneDodatkowe")]
        public byte[] DaneDodatkowe { get; set; }

        [XmlElement("dokument")]
        public DocumentType Document { get; set; }

        [XmlIgnore]
        public string PodmiotNadawcy { get; set; }

        [XmlIgnore]
        public string SOAPAction => "nadaj";

        [XmlIgnore]
        public HeaderAttribute[] HeaderAttributes => new[] { new HeaderAttribute { Name = "PodmiotNadawcy", Namespace = EpuapClient.TypesNamespace, Value = PodmiotNadawcy } };
    }

    /// <summary>
    /// "nadajAny": the same send with the document given as any file.
    /// </summary>
    [XmlRoot("ReqNadajAny", Namespace = EpuapClient.TypesNamespace)]
    public class NadajAnyRequest : NadajRequest, IRequest
    {
        [XmlIgnore]
        public new string SOAPAction => "nadajAny";
    }

    public class StatusType
    {
        [XmlElement("kod")]
        public int Kod { get; set; }

        [XmlElement("komunikat")]
        public string Komunikat { get; set; }
    }

    /// <summary>
    /// The box's answer to nadaj: its status, the id of the document and of its UPP, and the UPP
    /// itself as the attachment. IssueXml is the document that was sent.
    /// </summary>
    [XmlRoot("OdpowiedzSkrytki", Namespace = EpuapClient.TypesNamespace)]
    public class SendRequestResponse : IResponse<SendRequestResponse>
    {
        [XmlElement("status")]
        public StatusType Status { get; set; }

        [XmlElement("identyfikatorDokumentu")]
        public long DocumentId { get; set; }

        [XmlElement("identyfikatorUpp")]
        public long UppId { get; set; }

        [XmlElement("zalacznik")]
        public DocumentType Attachment { get; set; }

        [XmlIgnore]
        public bool Success { get; set; }

        [XmlIgnore]
        public Exception Exception { get; set; }

        [XmlIgnore]
        public FaultModel Error { get; set; }

        [XmlIgnore]
        public string IssueXml { get; set; }

        public SendRequestResponse DeserializeSOAP(string soapResponse, out FaultModel fault)
        {
            return EpuapClient.Deserialize<SendRequestResponse>(soapResponse, out fault);
        }
    }

    [XmlRoot("OdpowiedzSkrytkiAny", Namespace = EpuapClient.TypesNamespace)]
    public class NadajAnyResponse : SendRequestResponse, IResponse<NadajAnyResponse>
    {
        public new NadajAnyResponse DeserializeSOAP(string soapResponse, out FaultModel fault)
        {
            return EpuapClient.Deserialize<NadajAnyResponse>(soapResponse, out fault);
        }
    }
}
