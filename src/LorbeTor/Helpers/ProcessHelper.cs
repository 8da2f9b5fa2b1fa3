/*
 * Finds the direct children of a process. It walks a Toolhelp snapshot of all processes and
 * matches each entry's parent process ID. Matches are opened as Process objects, and once the
 * snapshot handle is non-zero, the finally block closes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace LorbeTor.Helpers
{

    public static class ProcessHelper
    {
        #region Variables
        private const uint TH32CS_SNAPPROCESS = 2;
        #endregion

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateToolhelp32Snapshot(uint flags, uint processId);

        [DllImport("kernel32.dll")]
        static extern bool Process32First(IntPtr snapshot, ref PROCESSENTRY32 entry);

        [DllImport("kernel32.dll")]
        static extern bool Process32Next(IntPtr snapshot, ref PROCESSENTRY32 entry);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// The sequential layout mirrors the native entry; szExeFile holds up to 260 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct PROCESSENTRY32
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ProcessID;
            public IntPtr th32DefaultHeapID;
            public uint th32ModuleID;
            public uint cntThreads;
            public uint th32ParentProcessID;
            public int pcPriClassBase;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
        }

        /// <summary>
        /// The list is filled eagerly, so it reflects the processes present at the time of the
        /// call, not when the result is enumerated.
        /// </summary>
        public static IEnumerable<Process> GetChildProcesses(int parentId)
        {
            List<Process> childProcesses = new List<Process>();

            IntPtr snapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0); // Create a snapshot of all running processes

            // A zero handle yields an empty list.
            if (snapshot == IntPtr.Zero)
            {
                return childProcesses;
            }

            try
            {
                // Process32First fails unless dwSize holds the structure size.
                PROCESSENTRY32 processEntry = new PROCESSENTRY32
                {
                    dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32))
                };

                if (Process32First(snapshot, ref processEntry))
                {
                    do
                    {
                        // The uint parent ID and the int are compared after both widen to long, so
                        // a negative parentId matches nothing.
                        if (processEntry.th32ParentProcessID == parentId)
                        {
                            try
                            {
                                childProcesses.Add(Process.GetProcessById((int)processEntry.th32ProcessID));
                            }
                            catch (ArgumentException)
                            {
                                // Process might have exited between snapshot and getting the process
                            }
                        }
                    }
                    while (Process32Next(snapshot, ref processEntry));
                }
            }
            finally
            {
                // Closes the snapshot even if GetProcessById throws something other than
                // ArgumentException.
                CloseHandle(snapshot);
            }

            return childProcesses;
        }
    }
}
