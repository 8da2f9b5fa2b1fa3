// Stand-in for the maker's updater library: tells which of the maker's programs an executable is.
using System.IO;
using System.Reflection;

namespace SolvonixUpdaterLib
{
    public enum SolvonixProductName
    {
        Unknown,
        SubSync2,
        SubSyncService
    }

    public class SolvonixProduct
    {
        public SolvonixProductName name { get; set; }

        /// <summary>
        /// The file name of the product's executable, e.g. "SubSync2.exe".
        /// </summary>
        public string executable_name { get; set; }
    }

    public static class SolvonixUpdater
    {
        /// <summary>
        /// The product whose executable is at path; null means the running program.
        /// </summary>
        public static SolvonixProduct IdentifyProduct(string path)
        {
            string executable = path ?? (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
            string fileName = Path.GetFileName(executable);
            SolvonixProductName name;
            if (!System.Enum.TryParse(Path.GetFileNameWithoutExtension(fileName), true, out name))
            {
                name = SolvonixProductName.Unknown;
            }
            return new SolvonixProduct { name = name, executable_name = fileName };
        }
    }
}
