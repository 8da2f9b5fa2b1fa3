/*
 * Finds the IDs of running processes with a given executable name through a WMI query on
 * Win32_Process, optionally keeping only those owned by a named account; the wrapper returns an
 * empty sequence when the query fails.
 */
using System;
using System.Management;
using System.Collections.Generic;

namespace SubSyncService.Helpers
{
    internal class ProcessHelper
    {
        internal static IEnumerable<int> GetProcesses(string process_name, string user = null)
        {
            List<int> handles = new List<int>();

            // Backslashes and double quotes are escaped so the name stays inside the quoted WQL
            // literal; null is treated as empty.
            string escaped_name = (process_name ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_Process Where Name = \"" + escaped_name + "\"");
            foreach (ManagementObject obj in searcher.Get())
            {
                string[] who = new string[2] { string.Empty, string.Empty };
                var result = obj.InvokeMethod("GetOwner", who);
                // A nonzero GetOwner result skips the process, even when user is null.
                if (Convert.ToInt32(result) == 0)
                {
                    // Matches only the account name in who[0], case-insensitively; the domain in
                    // who[1] is ignored.
                    if ((user != null && string.Compare(user, who[0], true) == 0) || user == null)
                    {
                        int handle = Convert.ToInt32(obj.Properties["Handle"].Value);
                        handles.Add(handle);
                    }
                }
            }
            return handles;
        }

        internal static IEnumerable<int> TryGetProcesses(string process_name, string user = null)
        {
            IEnumerable<int> r = new int[0];
            try
            {
                // Any exception leaves the empty array as the result.
                r = GetProcesses(process_name, user);
            }
            catch { }
            return r;
        }
    }
}
