// Stand-in for the ezd system's file web API that the browser host (013) uploads documents to and downloads them from:
// form posts (file_id, file_mime, file_name, file_content in Base64, file_hash SHA-256 in Base64) with the token in the
// header the server names (EZDTOKEN unless told otherwise), over HTTP on this machine. POST <base>/upload keeps the file
// under <folder>/<file_id>/; POST <base>/download answers it as {"data": {...}}, with the type it was sent with (else
// the one its name gives). A call without the token is refused.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace Solmeren.StandIns.Ezd
{
    public class EzdServer : IDisposable
    {
        private readonly SmallHttpServer http;
        private readonly object sync = new object();
        private readonly Dictionary<string, string> mimes = new Dictionary<string, string>();

        public EzdServer(int port, string folder, string tokenHeader = "EZDTOKEN")
        {
            Folder = folder;
            TokenHeader = tokenHeader;
            Directory.CreateDirectory(folder);
            http = new SmallHttpServer(port, null, Handle);
        }

        public string Folder { get; }

        public string TokenHeader { get; }

        public string UploadUrl => http.BaseUrl + "upload";

        public string DownloadUrl => http.BaseUrl + "download";

        /// <summary>
        /// The stored file of an id, or null.
        /// </summary>
        public string GetFilePath(string fileId)
        {
            string dir = Path.Combine(Folder, fileId);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault() : null;
        }

        private HttpResponseData Handle(HttpRequestData request)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(request.BodyText);
            string fileId = form["file_id"];
            if (string.IsNullOrEmpty(request.Header(TokenHeader)))
                return HttpResponseData.Text(401, "application/json", "{\"error\":\"token\"}");
            if (request.Method != "POST" || string.IsNullOrEmpty(fileId) || Path.GetFileName(fileId) != fileId)
                return HttpResponseData.Text(400, "application/json", "{\"error\":\"file_id\"}");

            lock (sync)
            {
                if (request.Path.EndsWith("/upload"))
                {
                    byte[] content = Convert.FromBase64String(form["file_content"] ?? string.Empty);
                    if (Hash(content) != form["file_hash"])
                        return HttpResponseData.Text(400, "application/json", "{\"error\":\"file_hash\"}");
                    string dir = Path.Combine(Folder, fileId);
                    if (Directory.Exists(dir))
                        Directory.Delete(dir, true);
                    Directory.CreateDirectory(dir);
                    File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(form["file_name"] ?? fileId)), content);
                    mimes[fileId] = form["file_mime"];
                    return HttpResponseData.Text(200, "application/json", "{\"status\":\"ok\"}");
                }
                if (request.Path.EndsWith("/download"))
                {
                    string path = GetFilePath(fileId);
                    if (path == null)
                        return HttpResponseData.Text(404, "application/json", "{\"error\":\"file_id\"}");
                    byte[] content = File.ReadAllBytes(path);
                    var data = new { file_name = Path.GetFileName(path), file_mime = mimes.TryGetValue(fileId, out string mime) ? mime : MimeMapping.GetMimeMapping(path), file_content = Convert.ToBase64String(content), file_hash = Hash(content), file_size = content.Length };
                    return HttpResponseData.Text(200, "application/json", JsonConvert.SerializeObject(new { data }));
                }
                return HttpResponseData.Text(404, "application/json", "{\"error\":\"path\"}");
            }
        }

        private static string Hash(byte[] content)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(content));
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
