// Stand-in for the UPE mailbox server, started from the command line:
//   mono OfficeMailboxServer.exe [--port 18443] [--data mailbox.xml] [--cert upe.pem]
// It serves https://localhost:<port>/ws/UPEv4WebService.asmx and UPEv5WebService.asmx with a certificate
// made for localhost at start, written to --cert (trust it with: cert-sync --user upe.pem).
using System;
using System.IO;
using System.Threading;

namespace Solmeren.StandIns.OfficeMailbox
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18443;
            string data = null, cert = "upe.pem";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--data") data = args[i + 1];
                if (args[i] == "--cert") cert = args[i + 1];
            }
            var certificate = SelfSignedCertificate.Create("localhost");
            File.WriteAllText(cert, SelfSignedCertificate.ToPem(certificate));
            using (var server = new OfficeMailboxServer(port, certificate, data))
            {
                Console.WriteLine("UPE: " + server.Url + " (certyfikat: " + cert + ")");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
