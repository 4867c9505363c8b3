// Stand-in for the ezd file web API, started from the command line:
//   mono EzdServer.exe [--port 18091] [--dir ezd] [--token-header EZDTOKEN]
// It serves POST http://localhost:<port>/upload and /download and keeps the files it is sent under --dir.
using System;
using System.Threading;

namespace Solmeren.StandIns.Ezd
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18091;
            string dir = "ezd", header = "EZDTOKEN";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--dir") dir = args[i + 1];
                if (args[i] == "--token-header") header = args[i + 1];
            }
            using (var server = new EzdServer(port, dir, header))
            {
                Console.WriteLine("ezd: " + server.UploadUrl + " " + server.DownloadUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
