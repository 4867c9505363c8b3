// Stand-in for the ZSI document service, started from the command line:
//   mono ZsiServer.exe [--port 18090] [--dir zsi]
// It serves http://localhost:<port>/LegislatorWS and keeps the documents it is sent under --dir.
using System;
using System.Threading;

namespace Solmeren.StandIns.Zsi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18090;
            string dir = "zsi";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--dir") dir = args[i + 1];
            }
            using (var server = new ZsiServer(port, dir))
            {
                Console.WriteLine("ZSI: " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
