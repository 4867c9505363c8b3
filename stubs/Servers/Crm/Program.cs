// Stand-in for the CRM service, started from the command line:
//   mono CrmServer.exe [--port 18090] [--data crm.json] [--project "Legislator"]...
// Give http://localhost:<port>/ to the clients in their "crm" appSetting.
using System;
using System.Threading;

namespace Solmeren.StandIns.Crm
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 18090;
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            using (var server = new CrmServer(port))
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                    if (args[i] == "--data") server.Load(args[i + 1]);
                    else if (args[i] == "--project") server.AddProject(args[i + 1]);
                Console.WriteLine("CRM: " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
