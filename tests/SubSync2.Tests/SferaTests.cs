using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using App.Resources2;
using Broker.BrokerTypes;
using LorbeTor;
using LorbeTor.Commands;
using SOLVONIX;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The ERP layer as the program builds it: the licence from the licence server (the stand-in
    /// refuses), the side chosen by the ERP-type setting through Sfera.SuFactory, then Init, which
    /// must pass the licence check before any order can be imported.
    /// </summary>
    [Collection("Settings")]
    public class SferaTests : IClassFixture<SqlServerStandIn>, IDisposable
    {
        private readonly SqlServerStandIn sqlServer;
        private readonly string configPath;

        public SferaTests(SqlServerStandIn sqlServer)
        {
            this.sqlServer = sqlServer;
            configPath = Path.Combine(Path.GetTempPath(), "sfera-tests-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(configPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings /></configuration>");
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), configPath);
            Settings.ClearCache();
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            Settings.ClearCache();
            File.Delete(configPath);
        }

        /// <summary>
        /// What Program does at start: ask the licence server, and with no licence go on with an
        /// empty one.
        /// </summary>
        private static License LicenceFromServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (var server = new LicenseServer.LicenseServer(port))
            {
                string address = GeneralSettings.Default.LicenseServerAddress;
                GeneralSettings.Default["LicenseServerAddress"] = server.BaseAddress;
                try
                {
                    License license;
                    try
                    {
                        license = new Connexo().GetLicense();
                    }
                    catch
                    {
                        license = null;
                    }
                    return license ?? new License();
                }
                finally
                {
                    GeneralSettings.Default["LicenseServerAddress"] = address;
                }
            }
        }

        private static Order OneOrder()
        {
            return new Order
            {
                id = 1001,
                currency = "PLN",
                CustomerPayment = new Customer { name = "Jan Kowalski", email = "jan@example.com", city = "Kraków", postcode = "30-001", country_iso_code = "PL" },
                Positions = new System.Collections.Generic.List<OrderPosition>
                {
                    new OrderPosition { symbol = "TW-1", name = "Towar", quantity = 2, Price = new Price { price_gross = 12.30m, price_net = 10m, vat_rate = 23 } },
                },
            };
        }

        [Fact]
        public void GtOrderImportIsStoppedByTheLicenceCheck()
        {
            // The ERP type and the GT connection keys, as the settings form stores them; the SQL
            // server is the stand-in.
            Settings.Set(StringTable.StringAt1911(), "GT");
            Settings.Set(StringTable.StringAt1978(), sqlServer.Address);
            Settings.Set(StringTable.StringAt1976(), "ERP");
            Settings.Set("SS.sqldatasource.integratedsecurity", "0");
            Settings.Set("SS.sqldatasource.username", "subsync");
            Settings.SetMasked("SS.sqldatasource.password", "secret");

            Sfera sfera = Sfera.SuFactory(LicenceFromServer());
            Assert.IsType<SferaGT>(sfera);

            // Init connects and runs CheckLicense: the company's tax number from the ERP database
            // must be on the licence. The database has none to offer, so the check refuses and
            // the order import is never reached.
            Exception refusal = Assert.ThrowsAny<Exception>(() => sfera.Init());
            Assert.Equal(StringTable.LookupString5920(), refusal.Message);

            // Had the database given a tax number, the refused licence would still refuse it.
            Assert.Throws<Exception>(() => LicenceFromServer().CheckNIP("5260250274"));
            Assert.ThrowsAny<Exception>(() => sfera.DodajZamowienie(OneOrder(), null, out _));
        }

        [Fact]
        public void NexoOrderImportIsStoppedByTheLicenceCheck()
        {
            // The ERP type and the nexo connection keys (Constants.Sfera*), SQL login.
            Settings.Set(StringTable.StringAt1911(), "NEXO");
            Settings.Set(StringTable.TB(), sqlServer.Address);
            Settings.Set(StringTable.TA(), "ERP");
            Settings.Set(StringTable.Ss(), "0");
            Settings.Set(StringTable.Ut(), "subsync");
            Settings.SetMasked(StringTable.UU(), "secret");
            // The folder of nexo's SDK binaries, as the settings form sets it.
            global::NexoDllImport.NexoDllImport.SetBinariesDir(Path.GetTempPath());

            Sfera sfera = Sfera.SuFactory(LicenceFromServer());
            Assert.IsType<SferaNexo>(sfera);

            // Init connects and checks the company's tax number against the licence
            // (ValidateCompanyNip) before nexo's handle is opened: the check refuses.
            Exception refusal = Assert.ThrowsAny<Exception>(() => sfera.Init());
            Assert.Equal(StringTable.LookupString5920(), refusal.Message);

            Assert.Throws<Exception>(() => LicenceFromServer().CheckNIP("5260250274"));
            Assert.ThrowsAny<Exception>(() => sfera.DodajZamowienie(OneOrder(), null, out _));
        }
    }
}
