using System;
using System.IO;
using NexoDllImport.Wrappers;
using SOLVONIX;

namespace NexoDllImport
{
    /// <summary>
    /// Releases of the ERP's .NET SDK that the program connects to.
    /// </summary>
    public enum NexoRelease
    {
        Nexo_11_10,
        Presta,
        Pro
    }

    /// <summary>
    /// Remembers the folder that holds the ERP SDK's assemblies and loads them from there when the
    /// runtime cannot find them itself.
    /// </summary>
    public static class NexoDllImport
    {
        private const string BinariesDirSetting = "nexo_binaries_dir";

        /// <summary>
        /// The folder set last, or an empty string when none was set.
        /// </summary>
        public static string GetBinariesDir()
        {
            return Settings.GetString(BinariesDirSetting);
        }

        /// <summary>
        /// Stores the folder, as a full path, in the program settings.
        /// </summary>
        public static void SetBinariesDir(string dir)
        {
            Settings.Set(BinariesDirSetting, Path.GetFullPath(dir));
        }

        /// <summary>
        /// True only when a folder is set and it still exists.
        /// </summary>
        public static bool IsBinariesDirSet()
        {
            string dir = GetBinariesDir();
            return !string.IsNullOrEmpty(dir) && Directory.Exists(dir);
        }

        /// <summary>
        /// Makes the SDK's assemblies loadable from the folder set before, ahead of the first use
        /// of the SDK. The connection values are the ones the SDK connects with later; loading
        /// the assemblies needs only the folder. Throws when no existing folder is set.
        /// </summary>
        public static void PrepareLibs(NexoRelease release, string server, string database, bool sqlAuthentication, string user, string password, string operatorName, string operatorPassword, bool showWindows)
        {
            if (!IsBinariesDirSet())
            {
                throw new DirectoryNotFoundException("Nie ustawiono katalogu binariów programu Firma Handlowa.");
            }

            AssemblyFolderResolver.Use(GetBinariesDir());
        }
    }
}
