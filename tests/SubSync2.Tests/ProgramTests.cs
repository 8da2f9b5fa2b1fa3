using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using App.Resources2;
using LorbeTor;
using ShopBroker;
using SubSync2.Scheduler;
using Xunit;
using Mode = SubSync2.StartupConditionsData.OperatingMode;

namespace SubSync2.Tests
{
    /// <summary>
    /// The program's start: its command line as the service, the scheduler and the config forms
    /// send it, and a run of one mode without a window against the licence-server and shop-broker
    /// stand-ins. The window run needs a display (xvfb-run -a).
    /// </summary>
    [Collection("Settings")]
    public class ProgramTests : IClassFixture<SqlServerStandIn>
    {
        private readonly SqlServerStandIn sqlServer;

        public ProgramTests(SqlServerStandIn sqlServer)
        {
            this.sqlServer = sqlServer;
        }

        [Fact]
        public void ServiceCommandLine_ReadAsModesConfigAndLimit()
        {
            // SubSyncService.RunTask: the task's switches, the limit, then /config="path"; the
            // runtime splits that line on spaces outside quotes and drops the quotes.
            var task = new ScheduledTask { aciton = Mode.NumeryPrzesylek | Mode.Atrybuty };
            string path = @"C:\Program Files\SubSync2\Sklep 2\SubSync2.exe.config";
            string[] args = (task.GetCmdLineArgs() + " /AktualizacjaZwrotnaLimit=25").Split(' ')
                .Concat(new[] { "/config=" + path }).ToArray();

            StartupConditionsData data = StartupConditionsData.Parse(args);

            Assert.Equal(Mode.NumeryPrzesylek | Mode.Atrybuty, data.operatingMode);
            Assert.Equal(25, data.AktualizacjaZwrotnaLimit);
            Assert.Equal(path, data.config);
            Assert.False(data.allowDialogs);
        }

        [Fact]
        public void CommandLine_SchedulerPathWindowSpecialJobsAndErrors()
        {
            // SchedulerForm's "run now": the switches and the config path as a bare argument.
            StartupConditionsData now = StartupConditionsData.Parse(new[] { "/StanyMagazynowe", @"C:\SubSync2\a.config" });
            Assert.Equal(Mode.StanyMagazynowe, now.operatingMode);
            Assert.Equal(@"C:\SubSync2\a.config", now.config);
            // On this system the path begins with "/" as a switch does: an existing file is the config.
            string existing = typeof(ProgramTests).Assembly.Location;
            Assert.Equal(existing, StartupConditionsData.Parse(new[] { "/StanyMagazynowe", existing }).config);

            // No mode: the window, which may ask the user.
            StartupConditionsData window = StartupConditionsData.Parse(new string[0]);
            Assert.False(window.IsWindowless);
            Assert.True(window.allowDialogs);

            Assert.Throws<ArgumentException>(() => StartupConditionsData.Parse(new[] { "/Nieznany" }));

            // The elevated jobs of the config forms are told apart from the modes.
            Assert.True(Program.TryGetSpecialArg(new[] { @"/AddLocation=C:\A;D:\B" }, out Program.SpecialStartupArgs special, out string value));
            Assert.Equal(Program.SpecialStartupArgs.AddLocation, special);
            Assert.Equal(@"C:\A;D:\B", value);
            Assert.False(Program.TryGetSpecialArg(new[] { "/StanyMagazynowe" }, out special, out value));

            // A job that fails ends with a code other than 0, which the forms report as failure
            // (Mono has no service control manager).
            Assert.Equal(1, Program.Main(new[] { "/StartService" }));
        }

        [Fact]
        public void WindowlessRun_StopsAtTheRefusedLicence()
        {
            int licencePort = FreePort(), shopPort = FreePort();
            string config = Path.Combine(Path.GetTempPath(), "program-" + Guid.NewGuid().ToString("N") + ".config");
            string licenceAddress = GeneralSettings.Default.LicenseServerAddress;
            string data = Path.Combine(Path.GetDirectoryName(typeof(Shop).Assembly.Location), "sample-broker-shop.json");
            using (var licence = new LicenseServer.LicenseServer(licencePort))
            using (var shop = new ShopBrokerServer(Shop.Load(data), "test-broker-token"))
            {
                shop.Start(shopPort);
                GeneralSettings.Default["LicenseServerAddress"] = licence.BaseAddress;
                File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings /></configuration>");
                try
                {
                    // The shop broker and the ERP (Subiekt GT on the SQL Server stand-in) are set.
                    AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
                    SOLVONIX.Settings.ClearCache();
                    SOLVONIX.Settings.Set(Broker.BrokerProxy.BrokerUrlKey, shop.BaseUrl + "connector.php");
                    SOLVONIX.Settings.Set(Broker.BrokerProxy.BrokerTokenKey, "test-broker-token");
                    SOLVONIX.Settings.Set(StringTable.StringAt1911(), "GT");
                    SOLVONIX.Settings.Set(StringTable.StringAt1978(), sqlServer.Address);
                    SOLVONIX.Settings.Set(StringTable.StringAt1976(), "ERP");
                    SOLVONIX.Settings.Set("SS.sqldatasource.integratedsecurity", "0");
                    SOLVONIX.Settings.Set("SS.sqldatasource.username", "subsync");
                    SOLVONIX.Settings.SetMasked("SS.sqldatasource.password", "secret");
                    AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);

                    int exitCode = Program.Main(new[] { "/NumeryPrzesylek", "/config=" + config });

                    // The licence stand-in refuses, so the ERP login of the run stops at the licence
                    // check and the run ends with a failure.
                    Assert.Equal(1, exitCode);
                    Assert.True(Program.ecr.expired);
                    Assert.False(Program.Licensing.HasFeature(SOLVONIX.License.Features.TransportInformation));
                    Assert.False(Program.ecs.allowDialogs);
                    Assert.Same(Program.ecs, Program.pluginSettings);
                    Assert.Equal(config, AppDomain.CurrentDomain.GetData(StringTable.StringAt1984()));
                    Assert.NotNull(Program.serviceCommand);
                    Assert.Same(Program.serviceCommand, Program.ecp);

                    string log = File.ReadAllText(SOLVONIX.EventLog.GetLogPath());
                    string run = log.Substring(log.LastIndexOf("Uruchomienie bez okna: NumeryPrzesylek", StringComparison.Ordinal));
                    Assert.Contains(StringTable.LookupString5920(), run);
                }
                finally
                {
                    GeneralSettings.Default["LicenseServerAddress"] = licenceAddress;
                    AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
                    SOLVONIX.Settings.ClearCache();
                    File.Delete(config);
                }
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
