/*
 * Starts processes in three ways: through the shell, hidden with a blocking wait for exit, or with
 * the runas verb for elevation. Both Start overloads go through StartWithShell.
 */
using System.Diagnostics;

namespace LorbeTor.Helpers
{
    public static class ProcessStartHelper
    {
        public static void Start(string path, string args)
        {
            StartWithShell(path, args);
        }

        public static void Start(string path)
        {
            StartWithShell(path, args: "");
        }

        public static void StartHiddenAndWaitForExit(string path, string args)
        {
            var startInfo = new ProcessStartInfo(path, args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            // Blocks the calling thread until the child ends; the using block then releases the
            // process handle.
            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }

        public static Process RunAsElevated(string path, string args = "", bool UseShellExecute = true, bool CreateNoWindow = false)
        {
            // Redirection requires UseShellExecute to be false, so both streams are redirected
            // exactly when the shell is not used. The runas verb takes effect only with the shell.
            var startInfo = new ProcessStartInfo(path)
            {
                UseShellExecute = UseShellExecute,
                Verb = "runas",
                Arguments = args,
                RedirectStandardError = !UseShellExecute,
                RedirectStandardOutput = !UseShellExecute,
            };

            // With the shell, hiding uses WindowStyle; without the shell, it uses CreateNoWindow,
            // because each setting applies only in its own mode.
            if (CreateNoWindow)
            {
                if (UseShellExecute)
                {
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                else
                {
                    startInfo.CreateNoWindow = true;
                }
            }

            return Process.Start(startInfo);
        }

        private static void StartWithShell(string path, string args = "")
        {
            Process.Start(new ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = path,
                Arguments = args
            });
        }
    }
}
