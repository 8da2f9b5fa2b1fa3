using System;
using System.Globalization;
using System.IO;

namespace SubSync2
{
    /// <summary>
    /// What the program was started for, read from its command line. With no mode it opens its
    /// window; with one or more modes (as the service and the scheduler send them) it runs them
    /// without a window and ends. The same object goes to the plugins as their parameter.
    /// </summary>
    public class StartupConditionsData
    {
        /// <summary>
        /// The jobs a scheduled task runs. A task stores several as one value ("Atrybuty, Plugin")
        /// and each set flag becomes a "/Name" argument.
        /// </summary>
        [Flags]
        public enum OperatingMode
        {
            StanyMagazynowe = 1 << 0,
            Zdjecia = 1 << 1,
            NumeryDokumentowSprzedazy = 1 << 2,
            NumeryPrzesylek = 1 << 3,
            ImportTowarow_ERP = 1 << 4,
            AktualizacjaTowarow_ERP = 1 << 5,
            EksportZamowien = 1 << 6,
            Atrybuty = 1 << 7,
            EksportTowarow_Nowe = 1 << 8,
            Plugin = 1 << 9
        }

        private const string ConfigArgument = "config";
        private const string LimitArgument = "AktualizacjaZwrotnaLimit";

        /// <summary>
        /// The modes to run; 0 opens the window.
        /// </summary>
        public OperatingMode operatingMode;

        /// <summary>
        /// The settings file to use instead of the program's own, or null.
        /// </summary>
        public string config;

        /// <summary>
        /// How many orders one feedback run may send; 0 means no limit. When set, the feedback run
        /// reports how many remain, so the service can start it again.
        /// </summary>
        public int AktualizacjaZwrotnaLimit;

        /// <summary>
        /// False when nobody watches the run, so no window may wait for an answer.
        /// </summary>
        public bool allowDialogs = true;

        public bool IsWindowless => operatingMode != 0;

        /// <summary>
        /// Reads the arguments the service sends (/Mode... /config="path" /AktualizacjaZwrotnaLimit=N)
        /// and the scheduler's "run now" form (/Mode... "path"; a path that names an existing file is
        /// the config even where it begins with "/"). A mode may carry the comma of a joined flags
        /// value ("/Atrybuty, /Plugin"). An argument that is none of these throws.
        /// </summary>
        public static StartupConditionsData Parse(string[] args)
        {
            StartupConditionsData data = new StartupConditionsData();
            foreach (string raw in args ?? new string[0])
            {
                string arg = raw.Trim().TrimEnd(',').Trim();
                if (arg.Length == 0)
                {
                    continue;
                }
                if (arg[0] != '/' || File.Exists(arg.Trim('"')))
                {
                    data.config = arg.Trim('"');
                    continue;
                }

                string name = arg.Substring(1);
                string value = null;
                int separator = name.IndexOf('=');
                if (separator >= 0)
                {
                    value = name.Substring(separator + 1).Trim('"');
                    name = name.Substring(0, separator);
                }

                if (string.Equals(name, ConfigArgument, StringComparison.OrdinalIgnoreCase) && value != null)
                {
                    data.config = value;
                }
                else if (string.Equals(name, LimitArgument, StringComparison.OrdinalIgnoreCase) && value != null)
                {
                    data.AktualizacjaZwrotnaLimit = int.Parse(value, CultureInfo.InvariantCulture);
                }
                else if (value == null && Enum.TryParse(name, out OperatingMode mode) && Enum.IsDefined(typeof(OperatingMode), mode))
                {
                    data.operatingMode |= mode;
                }
                else
                {
                    throw new ArgumentException("Nieznany argument: " + raw);
                }
            }

            data.allowDialogs = !data.IsWindowless;
            return data;
        }
    }
}
