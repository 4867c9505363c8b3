// Stand-in for ePUAP's services as the Legislator ePUAP proxy passes them on: the file repository
// (repo-ws-ext/FileRepoService, uploadFile) and the post box (pk_external_ws/services/skrytka, nadaj).
// Stored files are served back at the ids it hands out; a document sent to a box is kept in that box and
// acknowledged with an UPP (urzędowe poświadczenie przedłożenia) made from what was sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace Solmeren.StandIns.Epuap
{
    public class StoredFile
    {
        public string Name { get; set; }
        public string MimeType { get; set; }
        public string Subject { get; set; }
        public byte[] Content { get; set; }
    }

    public class Delivery
    {
        public long DocumentId { get; set; }
        public long UppId { get; set; }
        public string Sender { get; set; }
        public string ReplyBox { get; set; }
        public string FileName { get; set; }
        public byte[] Document { get; set; }
        public byte[] Upp { get; set; }
    }

    public class EpuapServer : IDisposable
    {
        private static readonly XNamespace Types = "http://wsdl.epuap.gov.pl/types/";
        private static readonly XNamespace FileRepo = "http://wsdl.epuap.gov.pl/filerepo/";
        private readonly SmallHttpServer http;
        private readonly object sync = new object();
        private long lastId;

        public EpuapServer(int port = 0)
        {
            http = new SmallHttpServer(port, null, Handle);
        }

        /// <summary>
        /// The address to give the clients as the Legislator ePUAP proxy.
        /// </summary>
        public string ProxyUrl => http.BaseUrl.TrimEnd('/');

        /// <summary>
        /// The ePUAP entity the Legislator proxy sends as when the client names none (in proxy mode the wizard
        /// leaves the entity, its certificate and DNS name to the proxy).
        /// </summary>
        public string ProxyEntity { get; set; }

        public Dictionary<string, StoredFile> Files { get; } = new Dictionary<string, StoredFile>();

        /// <summary>
        /// The boxes that exist, by address, with the documents delivered to them.
        /// </summary>
        public Dictionary<string, List<Delivery>> Boxes { get; } = new Dictionary<string, List<Delivery>>();

        public void AddBox(string address)
        {
            lock (sync)
                Boxes[address] = new List<Delivery>();
        }

        private HttpResponseData Handle(HttpRequestData request)
        {
            lock (sync)
            {
                try
                {
                    if (request.Method == "GET" && request.Path.StartsWith("/repo-ws-ext/files/"))
                    {
                        StoredFile file;
                        return Files.TryGetValue(ProxyUrl + request.Path, out file)
                            ? new HttpResponseData { ContentType = file.MimeType, Body = file.Content }
                            : HttpResponseData.Text(404, "text/plain", "Brak pliku.");
                    }
                    XElement header;
                    XElement content = SoapEnvelope.BodyContent(request.BodyText, out header);
                    if (request.Path == "/repo-ws-ext/FileRepoService" && content?.Name == FileRepo + "uploadFile")
                        return Upload(content);
                    if (request.Path == "/pk_external_ws/services/skrytka" && content?.Name == Types + "ReqNadaj")
                        return Send(content, header);
                    return HttpResponseData.Text(404, "text/plain", "Nieznana usługa " + request.Path);
                }
                catch (Exception e)
                {
                    return Fault("500", e.Message);
                }
            }
        }

        private static HttpResponseData Fault(string code, string message)
        {
            return SoapEnvelope.Fault(message, new XElement(Types + "Wyjatek", new XElement(Types + "kod", code), new XElement(Types + "komunikat", message)));
        }

        private HttpResponseData Upload(XElement request)
        {
            Func<string, string> field = name => (string)request.Element(FileRepo + name);
            byte[] content = Convert.FromBase64String(field("file") ?? string.Empty);
            if (content.Length == 0 || string.IsNullOrEmpty(field("filename")))
                return Fault("2", "Plik bez nazwy lub bez treści.");
            string id = ProxyUrl + "/repo-ws-ext/files/" + ++lastId;
            Files[id] = new StoredFile { Name = field("filename"), MimeType = field("mimeType"), Subject = field("subject"), Content = content };
            return SoapEnvelope.Answer(new XElement(FileRepo + "uploadFileResponse", new XElement(FileRepo + "fileId", id)));
        }

        private HttpResponseData Send(XElement request, XElement header)
        {
            string sender = (string)header?.Element(Types + "PodmiotNadawcy");
            if (string.IsNullOrEmpty(sender))
                sender = ProxyEntity;
            string box = (string)request.Element(Types + "adresSkrytki");
            XElement document = request.Element(Types + "dokument");
            if (string.IsNullOrEmpty(sender))
                return Fault("3", "Brak podmiotu nadawcy.");
            if (box == null || !Boxes.ContainsKey(box))
                return Fault("4", "Skrytka " + box + " nie istnieje.");
            byte[] content = Convert.FromBase64String((string)document?.Element(Types + "zawartosc") ?? string.Empty);
            string unknown = AttachmentsOf(content).FirstOrDefault(uri => !Files.ContainsKey(uri));
            if (unknown != null)
                return Fault("5", "Załącznik " + unknown + " nie istnieje w repozytorium plików.");

            var delivery = new Delivery
            {
                DocumentId = ++lastId,
                UppId = ++lastId,
                Sender = sender,
                ReplyBox = (string)request.Element(Types + "adresOdpowiedzi"),
                FileName = (string)document.Element(Types + "nazwaPliku"),
                Document = content
            };
            // The UPP built here holds only a SHA-256 digest of the document and bears no
            // electronic signature, unlike ePUAP's own UPP, which the system signs.
            delivery.Upp = System.Text.Encoding.UTF8.GetBytes(Upp(delivery, box).ToString());
            Boxes[box].Add(delivery);

            return SoapEnvelope.Answer(new XElement(Types + "OdpowiedzSkrytki",
                new XElement(Types + "status", new XElement(Types + "kod", 1), new XElement(Types + "komunikat", "Dokument doręczony do skrytki " + box)),
                new XElement(Types + "identyfikatorDokumentu", delivery.DocumentId),
                new XElement(Types + "identyfikatorUpp", delivery.UppId),
                new XElement(Types + "zalacznik",
                    new XElement(Types + "nazwaPliku", "UPP-" + delivery.UppId + ".xml"),
                    new XElement(Types + "typPliku", "text/xml"),
                    new XElement(Types + "zawartosc", Convert.ToBase64String(delivery.Upp)))));
        }

        /// <summary>
        /// The files a document points at: the contents of its attachments given by address (URI).
        /// </summary>
        private static IEnumerable<string> AttachmentsOf(byte[] document)
        {
            XElement xml;
            try { xml = XElement.Parse(System.Text.Encoding.UTF8.GetString(document).TrimStart('\uFEFF')); }
            catch (System.Xml.XmlException) { yield break; }
            foreach (XElement attachment in xml.Descendants().Where(e => e.Name.LocalName == "Zalacznik" && (string)e.Attribute("kodowanie") == "URI"))
                yield return (string)attachment.Elements().FirstOrDefault(e => e.Name.LocalName == "DaneZalacznika");
        }

        private XElement Upp(Delivery delivery, string box)
        {
            XNamespace upp = "http://www.epuap.gov.pl/upp/";
            string digest;
            using (var sha = SHA256.Create())
                digest = Convert.ToBase64String(sha.ComputeHash(delivery.Document));
            return new XElement(upp + "UrzedowePoswiadczeniePrzedlozenia",
                new XElement(upp + "IdentyfikatorPoswiadczenia", delivery.UppId),
                new XElement(upp + "IdentyfikatorDokumentu", delivery.DocumentId),
                new XElement(upp + "DataDoreczenia", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")),
                new XElement(upp + "Nadawca", delivery.Sender),
                new XElement(upp + "AdresSkrytki", box),
                new XElement(upp + "AdresOdpowiedzi", delivery.ReplyBox),
                new XElement(upp + "NazwaDokumentu", delivery.FileName),
                new XElement(upp + "SkrotDokumentu", new XAttribute("algorytm", "SHA-256"), digest),
                AttachmentsOf(delivery.Document).Select(uri => new XElement(upp + "Zalacznik", Files[uri].Name)));
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
