// Stand-in for the shop-side broker: starts the loopback server on 127.0.0.1 with the shop read from a JSON file.
using System;
using System.IO;
using System.Threading;

namespace ShopBroker
{
    public static class Program
    {
        // ShopBroker.exe --port 8086 --data sample-broker-shop.json [--token T]
        // The files of a broker upgrade go to "installed-broker" beside the program.
        public static int Main(string[] args)
        {
            int port = 8086;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-broker-shop.json");
            string token = "test-broker-token";

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--token": token = args[i + 1]; break;
                    default: Console.Error.WriteLine("Unknown option " + args[i]); return 2;
                }
            }

            var shop = Shop.Load(data);
            shop.BrokerFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installed-broker");
            using (var server = new ShopBrokerServer(shop, token))
            {
                server.Start(port);
                Console.WriteLine("Shop broker stand-in listening on " + server.BaseUrl + " (Ctrl+C to stop)");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
