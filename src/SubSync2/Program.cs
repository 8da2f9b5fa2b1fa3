using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using LorbeTor.Commands;
using LorbeTor.Helpers;
using Microsoft.Win32;
using SOLVONIX;
using SubSync2.BLL.Interfaces;
using SubSync2.Forms;
using Validation;

namespace SubSync2
{
    /// <summary>
    /// The program's start and what the whole program shares: the licence, the shop platform, the
    /// broker connection, the order-return feedback service and the start-up conditions.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The jobs the program runs for itself with administrator rights: the config forms start
        /// it elevated with one of these as "/Name" and read its exit code (0 is success).
        /// </summary>
        public enum SpecialStartupArgs
        {
            InstallService,
            StartService,
            StopService,
            UninstallService,
            AddLocation,
            BinariaNexo
        }

        /// <summary>
        /// The service the program schedules its tasks with, and its registry key, as the service
        /// itself names them.
        /// </summary>
        private const string ServiceName = "SubSyncService";
        private const string ServiceRegistryKey = @"SYSTEM\CurrentControlSet\Services\SubSyncService";
        private const string AdditionalLocationsValue = "AdditionalLocations";
        private const string ServiceExecutable = "SubSyncService.exe";

        /// <summary>
        /// The licence read at start, or null when it could not be read.
        /// </summary>
        public static License ecr;

        /// <summary>
        /// The licence the features are checked against: the one read at start, or one with no
        /// features when none could be read.
        /// </summary>
        public static License Licensing = new License();

        /// <summary>
        /// The shop platform, as the licence names it.
        /// </summary>
        public static StorePlatform StorePlatform;

        public static IBrokerProxyService BrokerConnection = new BrokerProxyService();

        public static IStoreFeedbackDataService serviceCommand;

        public static IStoreFeedbackDataService OrderReturnFeedback;

        /// <summary>
        /// The start-up conditions; the plugins get the same object as their parameter.
        /// </summary>
        public static StartupConditionsData StartupConditions = new StartupConditionsData();

        public static StartupConditionsData pluginSettings = StartupConditions;

        public static string Title => Application.ProductName;

        [STAThread]
        public static int Main(string[] args)
        {
            if (TryGetSpecialArg(args, out SpecialStartupArgs special, out string value))
            {
                return RunSpecial(special, value);
            }

            StartupConditionsData conditions;
            try
            {
                conditions = StartupConditionsData.Parse(args);
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                return 1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Initialize(conditions);

            if (conditions.IsWindowless)
            {
                return RunWindowless(conditions.operatingMode);
            }

            // Until the settings the platform needs are filled in, the settings window opens.
            using (Form form = Settings.IsConfigured(BrokerProxy.GetMinimumConfig(StorePlatform)) ? (Form)new MainForm() : new ConfigForm())
            {
                form.Load += (sender, e) =>
                {
                    A.c.A(Licensing.expires, true, form);
                    ApplicationHelper.CheckForDebugModeByEnvironmentVariable(true, form);
                };
                Application.Run(form);
            }
            return 0;
        }

        /// <summary>
        /// Sets up what the program's code expects before any window or job: the start-up
        /// conditions and their settings file, the log, the settings migrations, the licence and
        /// the platform it names, and the order-return feedback service.
        /// </summary>
        internal static void Initialize(StartupConditionsData conditions)
        {
            StartupConditions = pluginSettings = conditions;
            if (!string.IsNullOrEmpty(conditions.config))
            {
                AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), conditions.config);
                Settings.ClearCache();
            }

            ApplicationHelper.Init(new EventLogLogger());
            EventLog.TryLogMaintenance();
            Settings.ApplyMigrations();

            try
            {
                IConnexo connexo = new Connexo();
                ecr = connexo.GetLicense();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                ecr = null;
            }
            Licensing = ecr ?? new License();
            EventLog.Write(Licensing.ToString(), EventLog.EventType.Information);
            Enum.TryParse(Licensing.GetProperty("StorePlatform"), out StorePlatform);

            serviceCommand = OrderReturnFeedback = new OrderReturnFeedbackService(new LoggerService(), BrokerConnection, new StringValidator());
        }

        /// <summary>
        /// Runs the modes through the main window's own code, without showing it. Any failure is
        /// logged and gives exit code 1.
        /// </summary>
        internal static int RunWindowless(StartupConditionsData.OperatingMode mode)
        {
            EventLog.Write("Uruchomienie bez okna: " + mode, EventLog.EventType.Information);
            try
            {
                using (MainForm form = new MainForm())
                {
                    A.c.A(Licensing.expires, true, form);
                    ApplicationHelper.CheckForDebugModeByEnvironmentVariable(false, form);
                    form.RunOperatingMode(mode);
                }
                EventLog.Write("Zakończono: " + mode, EventLog.EventType.Information);
                return 0;
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, "Błąd uruchomienia bez okna: " + mode);
                return 1;
            }
        }

        /// <summary>
        /// The first argument names a special job as "/Name", optionally followed by "=value" or by
        /// the value as the next argument.
        /// </summary>
        internal static bool TryGetSpecialArg(string[] args, out SpecialStartupArgs special, out string value)
        {
            special = default(SpecialStartupArgs);
            value = null;
            if (args == null || args.Length == 0 || !args[0].StartsWith("/"))
            {
                return false;
            }

            string name = args[0].Substring(1);
            int separator = name.IndexOfAny(new[] { '=', ':' });
            if (separator >= 0)
            {
                value = name.Substring(separator + 1).Trim('"');
                name = name.Substring(0, separator);
            }
            else if (args.Length > 1)
            {
                value = args[1].Trim('"');
            }

            return Enum.TryParse(name, true, out special) && Enum.IsDefined(typeof(SpecialStartupArgs), special);
        }

        /// <summary>
        /// Installing and removing the service is the service's own job (SubSyncService.exe
        /// /Install or /Uninstall, beside this program); starting and stopping go through the
        /// service control manager.
        /// </summary>
        private static int RunSpecial(SpecialStartupArgs special, string value)
        {
            try
            {
                switch (special)
                {
                    case SpecialStartupArgs.InstallService:
                        return RunServiceExecutable("/Install");
                    case SpecialStartupArgs.UninstallService:
                        return RunServiceExecutable("/Uninstall");
                    case SpecialStartupArgs.StartService:
                        using (ServiceController service = new ServiceController(ServiceName))
                        {
                            service.Start();
                            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                        }
                        return 0;
                    case SpecialStartupArgs.StopService:
                        using (ServiceController service = new ServiceController(ServiceName))
                        {
                            if (service.Status != ServiceControllerStatus.Stopped)
                            {
                                service.Stop();
                                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                            }
                        }
                        return 0;
                    case SpecialStartupArgs.AddLocation:
                        // The service reads the ';'-separated folders from here when it starts.
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceRegistryKey))
                        {
                            key.SetValue(AdditionalLocationsValue, value ?? string.Empty);
                        }
                        return 0;
                    case SpecialStartupArgs.BinariaNexo:
                        string binaries = NexoDllImport.GetBinariesDir();
                        EventLog.Write("Rozpoczynam czyszczenie programu FH z: " + binaries + ".", EventLog.EventType.Information);
                        if (Directory.Exists(binaries))
                        {
                            Directory.Delete(binaries, recursive: true);
                        }
                        return 0;
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, special.ToString());
            }
            return 1;
        }

        private static int RunServiceExecutable(string argument)
        {
            string path = Path.Combine(EventLog.GetAssemblyDir(), ServiceExecutable);
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path, argument) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// A proxy of the current platform for each caller, who disposes it.
        /// </summary>
        private sealed class BrokerProxyService : IBrokerProxyService
        {
            public BrokerProxy GetBrokerProxy() => BrokerProxy.BrokerProxyFactory(StorePlatform);
        }
    }
}
