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
    /// The program's start: its command line as the service sends it, and a run without a window
    /// against the licence-server and shop-broker stand-ins. The window run needs a display
    /// (xvfb-run -a).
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
        public void WindowlessRun_FromTheServiceCommandLine_FailsWhereTheErpLoginStops()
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
                    sqlServer.UseAsGtDatabase();
                    AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);

                    // SubSyncService.RunTask: the task's switches, the limit, then /config="path"; the
                    // runtime splits that line on spaces outside quotes and drops the quotes.
                    var task = new ScheduledTask { aciton = Mode.NumeryPrzesylek | Mode.NumeryDokumentowSprzedazy };
                    string[] args = (task.GetCmdLineArgs() + " /AktualizacjaZwrotnaLimit=25").Split(' ')
                        .Concat(new[] { "/config=" + config }).ToArray();
                    int exitCode = Program.Main(args);

                    // The licence stand-in refuses, and the ERP login of the run stops before the
                    // licence check (#5920: the database gives no company tax number); the run fails.
                    Assert.Equal(1, exitCode);
                    Assert.Equal(Mode.NumeryPrzesylek | Mode.NumeryDokumentowSprzedazy, Program.StartupConditions.operatingMode);
                    Assert.Equal(25, Program.StartupConditions.AktualizacjaZwrotnaLimit);
                    Assert.True(Program.ecr.expired);
                    Assert.False(Program.Licensing.HasFeature(SOLVONIX.License.Features.TransportInformation));
                    Assert.False(Program.StartupConditions.allowDialogs);
                    Assert.Same(Program.StartupConditions, Program.pluginSettings);
                    Assert.Equal(config, AppDomain.CurrentDomain.GetData(StringTable.StringAt1984()));
                    Assert.NotNull(Program.serviceCommand);
                    Assert.Same(Program.serviceCommand, Program.OrderReturnFeedback);

                    string log = File.ReadAllText(SOLVONIX.EventLog.GetLogPath());
                    string run = log.Substring(log.LastIndexOf("Uruchomienie bez okna: " + Program.StartupConditions.operatingMode, StringComparison.Ordinal));
                    Assert.Contains(StringTable.LookupString5920(), run);

                    // SchedulerForm's "run now": the switches and the config path as a bare argument,
                    // which begins with "/" here as a switch does: an existing file is the config.
                    Assert.Equal(1, Program.Main(new[] { "/NumeryPrzesylek", config }));
                    Assert.Equal((Mode.NumeryPrzesylek, config), (Program.StartupConditions.operatingMode, Program.StartupConditions.config));

                    // An unknown switch, and a special job that fails (Mono has no service control
                    // manager), end with 1 as well.
                    Assert.Equal(1, Program.Main(new[] { "/Nieznany" }));
                    Assert.Equal(1, Program.Main(new[] { "/StartService" }));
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
