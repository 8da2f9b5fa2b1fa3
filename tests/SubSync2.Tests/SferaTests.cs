using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using App.Resources2;
using SOLVONIX;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The ERP layer as the program builds it: the side chosen by the ERP-type setting through
    /// Sfera.SuFactory, then Init, which must pass the licence check before any order can be
    /// imported.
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

        [Fact]
        public void InitStopsWhenTheErpDatabaseGivesNoCompanyTaxNumber()
        {
            // The GT and the nexo connection keys (Constants.Sfera*), SQL login, as the settings
            // form stores them; the SQL server is the stand-in.
            sqlServer.UseAsGtDatabase();
            Settings.Set(StringTable.TB(), sqlServer.Address);
            Settings.Set(StringTable.TA(), "ERP");
            Settings.Set(StringTable.Ss(), "0");
            Settings.Set(StringTable.Ut(), "subsync");
            Settings.SetMasked(StringTable.UU(), "secret");
            // The folder of nexo's SDK binaries, as the settings form sets it.
            global::NexoDllImport.NexoDllImport.SetBinariesDir(Path.GetTempPath());

            foreach (var (erpType, side) in new[] { ("GT", typeof(SferaGT)), ("NEXO", typeof(SferaNexo)) })
            {
                // The side chosen by the ERP-type setting, with the empty licence the program
                // goes on with when the licence server cannot be asked.
                Settings.Set(StringTable.StringAt1911(), erpType);
                Sfera sfera = Sfera.SuFactory(new License());
                Assert.IsType(side, sfera);

                // Init connects and reads the company's tax number for the licence check (GT's
                // CheckLicense, nexo's ValidateCompanyNip); the database gives none, so Init stops
                // with its own message before the licence is asked.
                Exception stop = Assert.Throws<Exception>(() => sfera.Init());
                Assert.Equal(StringTable.LookupString5920(), stop.Message);
            }
        }

        [Fact]
        public async Task StaRunner_RunsAJobAskedForWhileAnotherRuns()
        {
            // nexo's windows are shown on the runner's one STA thread; a second caller that comes
            // while a job runs gets its own job run after it.
            var runner = new StaThreadRunner();
            using (var started = new ManualResetEventSlim())
            using (var release = new ManualResetEventSlim())
            {
                bool secondRan = false;
                Task first = Task.Run(() => runner.Run(() => { started.Set(); release.Wait(); }));
                Assert.True(started.Wait(5000));
                Task second = Task.Run(() => runner.Run(() => secondRan = true));
                Thread.Sleep(300);
                release.Set();

                Task both = Task.WhenAll(first, second);
                Assert.Same(both, await Task.WhenAny(both, Task.Delay(5000)));
                Assert.True(secondRan);
            }
        }
    }
}
