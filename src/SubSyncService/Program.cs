/*
 * Entry point that first lets InstallerHelper handle install arguments. It then either runs the
 * service under the service control manager or, when started interactively, calls its OnStart
 * directly and keeps the process alive.
 */
using System;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using SubSyncService.Helpers;

namespace SubSyncService
{
    internal static class Program
    {
        private static async Task Main(string[] args)
        {
            // True means a single argument was given and handled, so the service is not run.
            if (await InstallerHelper.InstallServiceAsync(args))
                return;

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new SubSyncService()
            };
            // Not started by the service control manager (a console on Windows; on Mono, no
            // mono-service runner in ServiceBase.RunService): runs the service in this process.
            if (Environment.UserInteractive || typeof(ServiceBase).GetField("RunService", BindingFlags.Static | BindingFlags.NonPublic) is FieldInfo runner && runner.GetValue(null) == null)
                RunInteractive(ServicesToRun[0]);
            // Only reached when not interactive, because RunInteractive never returns.
            ServiceBase.Run(ServicesToRun);
        }

        private static void RunInteractive(ServiceBase service)
        {
            Console.WriteLine("Services running in interactive mode.");
            Console.WriteLine();

            // OnStart is protected, so it is found by reflection and invoked with an empty
            // argument array, which builds the service's timers.
            MethodInfo onStartMethod = typeof(ServiceBase).GetMethod("OnStart",
                BindingFlags.Instance | BindingFlags.NonPublic);
            Console.Write("Starting {0}...", service.ServiceName);
            onStartMethod.Invoke(service, new object[] { new string[] { } });
            Console.Write("Started");
            Console.WriteLine();
            Console.WriteLine();

            // Keeps the process alive while the timer callbacks run on thread-pool threads. The
            // loop has no exit.
            while (true)
            {
                Thread.Sleep(1000);
            }
        }
    }
}
