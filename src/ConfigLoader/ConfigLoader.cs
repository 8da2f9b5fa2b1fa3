using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using SOLVONIX;

namespace ConfigLoader
{
    /// <summary>
    /// Finds the program's settings files: the one beside the program in each folder it is
    /// installed in, and the extra folders the service reads from its registry key. With
    /// catchErrors a failure is logged and gives null, otherwise it is thrown.
    /// </summary>
    public static class ConfigLoader
    {
        private const string ServiceRegistryKey = @"SYSTEM\CurrentControlSet\Services\SubSyncService";
        private const string AdditionalLocationsValue = "AdditionalLocations";

        /// <summary>
        /// One settings file; the program takes its path as /config="path".
        /// </summary>
        public class ConfigItem
        {
            public string path;

            public ConfigItem(string path)
            {
                this.path = path;
            }

            public override bool Equals(object obj)
            {
                return obj is ConfigItem other && Helper.PathEquals(path, other.path);
            }

            public override int GetHashCode()
            {
                return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).ToUpperInvariant().GetHashCode();
            }

            public override string ToString()
            {
                return path;
            }
        }

        /// <summary>
        /// The settings file the program reads in the folder (the program's own folder when none
        /// is given): "SubSync2.exe.config", when it exists.
        /// </summary>
        public static List<ConfigItem> GetConfigs(bool catchErrors, string location = null)
        {
            try
            {
                string fileName = Path.GetFileName(typeof(ConfigLoader).Assembly.Location) + ".config";
                string path = Path.Combine(location ?? Path.GetDirectoryName(typeof(ConfigLoader).Assembly.Location), fileName);
                return File.Exists(path) ? new List<ConfigItem> { new ConfigItem(path) } : new List<ConfigItem>();
            }
            catch (Exception ex) when (catchErrors)
            {
                EventLog.Write(ex, nameof(GetConfigs));
                return null;
            }
        }

        /// <summary>
        /// The ';'-separated folders stored under the service's key (written by /AddLocation).
        /// </summary>
        public static IEnumerable<string> GetAdditionalLocations(bool catchErrors)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceRegistryKey, false))
                {
                    string value = key?.GetValue(AdditionalLocationsValue, null)?.ToString();
                    return (value ?? string.Empty).Split(';').Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
                }
            }
            catch (Exception ex) when (catchErrors)
            {
                EventLog.Write(ex, nameof(GetAdditionalLocations));
                return null;
            }
        }
    }
}
