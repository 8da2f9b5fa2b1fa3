/*
 * Registers or removes the SubSyncService Windows service with the sc tool when the process gets
 * exactly one argument, and tells Main whether to exit instead of running the service.
 */
using CliWrap;
using SOLVONIX;
using System;
using System.Threading.Tasks;

namespace SubSyncService.Helpers
{
    static class InstallerHelper
    {
        private const string ServiceName = "SubSyncService";

        public static async Task<bool> InstallServiceAsync(string[] args)
        {
            // With no arguments or with several, the service starts normally.
            if (args == null || args.Length != 1)
                return false;
            try
            {
                string exePath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "SubSyncService.exe");
                if (args[0] == "/Install")
                {
                    await Cli.Wrap("sc").WithArguments(["create", ServiceName, $"binPath=\"{exePath}\"", "start=auto"]).ExecuteAsync();
                }
                else if (args[0] == "/Uninstall")
                {
                    await Cli.Wrap("sc").WithArguments(["stop", ServiceName]).ExecuteAsync();
                    await Cli.Wrap("sc").WithArguments(["delete", ServiceName]).ExecuteAsync();
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                Console.WriteLine(ex);
            }
            // Reached for every single argument, whether recognised or not and even after a logged
            // failure, so Main exits without running the service.
            return true;
        }
    }
}
