// Stand-in for the licence server: runs LicenseServer on 127.0.0.1 until Enter (or until killed); it refuses every number.
using System;
using System.Threading;

namespace LicenseServer
{
    internal static class Program
    {
        /// <summary>
        /// Usage: LicenseServer.exe PORT
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: LicenseServer.exe PORT");
                return 2;
            }

            using (var server = new LicenseServer(port))
            {
                Console.WriteLine($"Licence server stand-in at {server.BaseAddress} (no licences)");
                if (Console.In.ReadLine() == null)
                {
                    // No console input (started in the background): serve until killed.
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }
    }
}
