// Stand-in for the EU VIES VAT-number check: runs ViesServer on 127.0.0.1 until Enter (or until killed).
using System;
using System.Linq;
using System.Threading;

namespace Vies
{
    internal static class Program
    {
        /// <summary>
        /// Usage: Vies.exe PORT [VAT...], each VAT with its country prefix, e.g. PL5260250274.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: Vies.exe PORT [VAT...]");
                return 2;
            }

            using (var server = new ViesServer(port, args.Skip(1)))
            {
                Console.WriteLine($"VIES stand-in at {server.BaseAddress} ({args.Length - 1} registered numbers)");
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
