// Stand-in for the SMS gateway: runs SmsGatewayServer on 127.0.0.1 until Enter (or until killed).
using System;
using System.Globalization;
using System.Threading;

namespace SmsGateway
{
    internal static class Program
    {
        /// <summary>
        /// Usage: SmsGateway.exe PORT LOGIN PASSWORD [POINTS_PER_PART], the password in plain text
        /// (the client sends its MD5 hash).
        /// </summary>
        private static int Main(string[] args)
        {
            decimal pointsPerPart = SmsGatewayServer.DefaultPointsPerPart;
            if (args.Length < 3 || !int.TryParse(args[0], out int port)
                || (args.Length > 3 && !decimal.TryParse(args[3], NumberStyles.Number, CultureInfo.InvariantCulture, out pointsPerPart)))
            {
                Console.Error.WriteLine("Usage: SmsGateway.exe PORT LOGIN PASSWORD [POINTS_PER_PART]");
                return 2;
            }

            using (var server = new SmsGatewayServer(port, args[1], args[2], pointsPerPart))
            {
                Console.WriteLine($"SMS gateway stand-in at {server.BaseAddress} (login {args[1]}, {pointsPerPart.ToString(CultureInfo.InvariantCulture)} points a part)");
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
