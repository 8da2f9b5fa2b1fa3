using System;
using System.IO;
using System.Reflection;

namespace NexoDllImport.Wrappers
{
    /// <summary>
    /// Answers the runtime's requests for assemblies it cannot find with the file of the same
    /// name in one folder. The handler is added once; a later call only changes the folder.
    /// </summary>
    internal static class AssemblyFolderResolver
    {
        private static readonly object sync = new object();
        private static string folder;

        internal static void Use(string dir)
        {
            lock (sync)
            {
                if (folder == null)
                {
                    AppDomain.CurrentDomain.AssemblyResolve += Resolve;
                }

                folder = dir;
            }
        }

        private static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}
