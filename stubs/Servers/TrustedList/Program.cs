// Stand-in for the trusted lists, started from the command line:
//   mono TrustedListServer.exe [--port 18091] --service PL "Dostawca" cert.cer [--service ...]
// The EU list of lists is then http://localhost:<port>/tl-mp.xml.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace Solmeren.StandIns.TrustedList
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18091;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            using (var server = new TrustedListServer(port))
            {
                for (int i = 0; i + 3 < args.Length; i++)
                    if (args[i] == "--service") server.AddService(args[i + 1], args[i + 2], new X509Certificate2(args[i + 3]));
                Console.WriteLine("TSL: " + server.ListOfListsUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
