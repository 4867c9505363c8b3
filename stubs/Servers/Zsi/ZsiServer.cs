// Stand-in for the ZSI document service (LegislatorWS) that the browser host (013) loads documents from and the EllaNix
// plug-in (026) creates and saves them in: SOAP 1.1 over HTTP on this machine, the bare messages create, load and save
// of either contract namespace the clients use. Each document is kept as a file under <folder>/<id>/.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.StandIns.Zsi
{
    public class ZsiServer : IDisposable
    {
        private readonly SmallHttpServer http;
        private readonly object sync = new object();

        public ZsiServer(int port, string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
            http = new SmallHttpServer(port, null, Handle);
        }

        public string Folder { get; }

        public string Url => http.BaseUrl + "LegislatorWS";

        /// <summary>
        /// The stored file of a document, or null.
        /// </summary>
        public string GetFilePath(string id)
        {
            string dir = Path.Combine(Folder, id);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault() : null;
        }

        private HttpResponseData Handle(HttpRequestData request)
        {
            XElement body;
            try
            {
                body = SoapEnvelope.BodyContent(request.BodyText, out XElement header);
            }
            catch (Exception ex)
            {
                return SoapEnvelope.Fault("Nieprawidłowe żądanie SOAP: " + ex.Message);
            }
            if (body == null)
                return SoapEnvelope.Fault("Brak treści żądania SOAP.");
            XNamespace ns = body.Name.Namespace;
            string Field(string name) => body.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;

            lock (sync)
            {
                switch (body.Name.LocalName)
                {
                    case "create":
                        string id = Guid.NewGuid().ToString("N");
                        Store(id, Field("fFileName"), Field("content"));
                        return SoapEnvelope.Answer(new XElement(ns + "createResponse", new XElement("dDocName", id)));
                    case "load":
                        string path = GetFilePath(Field("dDocName") ?? string.Empty);
                        if (path == null)
                            return SoapEnvelope.Fault("Nie ma dokumentu " + Field("dDocName") + ".");
                        return SoapEnvelope.Answer(new XElement(ns + "loadResponse", new XElement("content", Convert.ToBase64String(File.ReadAllBytes(path)))));
                    case "save":
                        if (GetFilePath(Field("dDocName") ?? string.Empty) == null)
                            return SoapEnvelope.Fault("Nie ma dokumentu " + Field("dDocName") + ".");
                        Store(Field("dDocName"), Field("fFileName"), Field("content"));
                        return new HttpResponseData { Status = 202 };
                    default:
                        return SoapEnvelope.Fault("Nieznana operacja " + body.Name.LocalName + ".");
                }
            }
        }

        /// <summary>
        /// A document's folder holds its last version only.
        /// </summary>
        private void Store(string id, string fileName, string base64Content)
        {
            string dir = Path.Combine(Folder, id);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(string.IsNullOrEmpty(fileName) ? id + ".zipx" : fileName)), Convert.FromBase64String(base64Content ?? string.Empty));
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
