// Stand-in for ePUAP, started from the command line:
//   mono EpuapServer.exe [--port 18080] [--entity podmiot] --box /adres/skrytki [--box ...]
// Give http://localhost:<port> to Legislator as its ePUAP proxy address.
using System;
using System.Threading;

namespace Solmeren.StandIns.Epuap
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18080;
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            using (var server = new EpuapServer(port))
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    if (args[i] == "--box") server.AddBox(args[i + 1]);
                    if (args[i] == "--entity") server.ProxyEntity = args[i + 1];
                }
                Console.WriteLine("ePUAP: " + server.ProxyUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
