// Stand-in for the Temu Open API: starts the loopback server on 127.0.0.1 with the shop read from a JSON file.
using System;
using System.IO;
using System.Threading;

namespace TemuApi
{
    public static class Program
    {
        // TemuApi.exe --port 8085 --data sample-shop.json [--app-key K] [--app-secret S] [--access-token T]
        public static int Main(string[] args)
        {
            int port = 8085;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-shop.json");
            string appKey = "test-app-key", appSecret = "test-app-secret", accessToken = "test-access-token";

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--app-key": appKey = args[i + 1]; break;
                    case "--app-secret": appSecret = args[i + 1]; break;
                    case "--access-token": accessToken = args[i + 1]; break;
                    default: Console.Error.WriteLine("Unknown option " + args[i]); return 2;
                }
            }

            using (var server = new TemuApiServer(TemuShop.Load(data), appKey, appSecret, accessToken))
            {
                server.Start(port);
                Console.WriteLine("Temu API stand-in listening on " + server.BaseUrl + " (Ctrl+C to stop)");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
