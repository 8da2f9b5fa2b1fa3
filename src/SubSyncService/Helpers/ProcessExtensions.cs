/*
 * Finds the direct child processes of a process through a WMI query on Win32_Process and can keep
 * only those whose main module name is in a given list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace SubSyncService.Helpers
{
    public static class ProcessExtensions
    {
        /// <summary>
        /// Get processes started by this process.
        /// </summary>
        /// <param name="process">Parent process.</param>
        /// <param name="names">Names to filter by (can be null).</param>
        public static IEnumerable<System.Diagnostics.Process> GetChildProcesses(this System.Diagnostics.Process process, IEnumerable<string> names = null)
        {
            // ToList turns each WMI match into a Process once. GetProcessById throws if a child
            // exits before it is looked up.
            var allProcesses = new ManagementObjectSearcher($"Select * From Win32_Process Where ParentProcessID={process.Id}")
              .Get()
              .Cast<ManagementObject>()
              .Select(mo =>
                System.Diagnostics.Process.GetProcessById(Convert.ToInt32(mo["ProcessID"])))
              .ToList();
            if (names != null && names.Any())
            {
                // Names are compared without case. With null or empty names, every child is
                // returned.
                return allProcesses.Where(p => names.Contains(p.MainModule.ModuleName, StringComparer.InvariantCultureIgnoreCase));
            }
            return allProcesses;
        }
    }
}
