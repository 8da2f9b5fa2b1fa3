// Stand-in for the Allegro REST API: starts the loopback server on 127.0.0.1 with the orders read from a JSON file.
using System;
using System.IO;
using System.Threading;

namespace AllegroApi
{
    public static class Program
    {
        // AllegroApi.exe --port 8086 --orders sample-orders.json [--login NAME]
        public static int Main(string[] args)
        {
            int port = 8086;
            string orders = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-orders.json");
            string login = "sprzedawca-testowy";

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--orders": orders = args[i + 1]; break;
                    case "--login": login = args[i + 1]; break;
                    default: Console.Error.WriteLine("Unknown option " + args[i]); return 2;
                }
            }

            using (var server = new AllegroApiServer(AllegroStore.Load(orders), login))
            {
                server.Start(port);
                Console.WriteLine("Allegro API stand-in listening on " + server.BaseUrl + " (Ctrl+C to stop)");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
