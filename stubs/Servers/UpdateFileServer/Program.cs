// Stand-in for the update file server of Legislator.exe, started from the command line:
//   mono UpdateFileServer.exe [--port 18480] [--folder updates]
// It serves the files of the folder over HTTP on this machine (GET http://localhost:<port>/<file>): the update
// list that Legislator.exe.config's UpdateFileUrl names, and the build and patch packages that the list points at.
using System;
using System.IO;
using System.Threading;

namespace Solmeren.StandIns.UpdateFileServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18480;
            string folder = "updates";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--folder") folder = args[i + 1];
            }
            folder = Path.GetFullPath(folder);
            using (var server = new SmallHttpServer(port, null, request => Serve(folder, request)))
            {
                Console.WriteLine("Aktualizacje: " + server.BaseUrl + " (folder: " + folder + ")");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// A GET of a file in the folder gives its bytes; any other request, or a name outside the folder, 404.
        /// </summary>
        public static HttpResponseData Serve(string folder, HttpRequestData request)
        {
            string path = Path.GetFullPath(Path.Combine(folder, request.Path.TrimStart('/')));
            if (request.Method != "GET" || !path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
                return HttpResponseData.Text(404, "text/plain; charset=utf-8", "Nie znaleziono: " + request.Path);
            string type = path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml" : "application/octet-stream";
            return new HttpResponseData { ContentType = type, Body = File.ReadAllBytes(path) };
        }
    }
}
