using System;
using System.IO;
using System.Linq;

namespace LorbeTor.Helpers.LogCleaner
{
    /// <summary>
    /// The archived logs in the "log" folder beside the program: how much room they take and
    /// removing the old ones.
    /// </summary>
    public static class LogCleanerHelper
    {
        private static string LogDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");

        /// <summary>
        /// Total size of the log files in megabytes; 0 when the folder does not exist.
        /// </summary>
        public static double GetDirectoryInformation()
        {
            if (!Directory.Exists(LogDirectory))
                return 0;

            long bytes = new DirectoryInfo(LogDirectory).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            return bytes / 1024d / 1024d;
        }

        /// <summary>
        /// Deletes the log files last written more than the given number of days ago, telling each
        /// one to logAction.
        /// </summary>
        public static void DeleteAllLogsOlderThan(int days, Action<string> logAction)
        {
            if (!Directory.Exists(LogDirectory))
                return;

            DateTime limit = DateTime.Now.AddDays(-days);
            foreach (FileInfo file in new DirectoryInfo(LogDirectory).EnumerateFiles("*", SearchOption.AllDirectories).ToList())
            {
                if (file.LastWriteTime < limit)
                {
                    file.Delete();
                    logAction($"Usunięto plik logu {file.FullName}");
                }
            }
        }
    }
}
