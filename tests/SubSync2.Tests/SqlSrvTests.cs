using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using SOLVONIX;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// Runs the SQL Server stand-in (stubs/SqlServer) on a free loopback port.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        public readonly string Address;
        private readonly Process process;

        public SqlServerStandIn()
        {
            int port = FreePort();
            process = Process.Start(new ProcessStartInfo("mono", $"\"{typeof(SqlServer.Program).Assembly.Location}\" {port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The stand-in prints one line once it listens.
            process.StandardOutput.ReadLine();
            Address = "127.0.0.1," + port;
        }

        /// <summary>
        /// The GT connection keys and SQL login as the settings form stores them, pointing at this
        /// stand-in.
        /// </summary>
        public void UseAsGtDatabase()
        {
            SOLVONIX.Settings.Set(App.Resources2.StringTable.StringAt1978(), Address);
            SOLVONIX.Settings.Set(App.Resources2.StringTable.StringAt1976(), "ERP");
            SOLVONIX.Settings.Set("SS.sqldatasource.integratedsecurity", "0");
            SOLVONIX.Settings.Set("SS.sqldatasource.username", "subsync");
            SOLVONIX.Settings.SetMasked("SS.sqldatasource.password", "secret");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }

    public class SqlSrvTests : IClassFixture<SqlServerStandIn>
    {
        private readonly SqlServerStandIn server;

        public SqlSrvTests(SqlServerStandIn server)
        {
            this.server = server;
        }

        // new SqlSrv() reads these five values from Settings under hidden keys and hands them to
        // this constructor.
        private SqlSrv Connect()
        {
            return new SqlSrv(false, "subsync", "secret", server.Address, "ERP");
        }

        [Fact]
        public void ConnectsWithSqlLoginAndQueriesComeBackWithNoRows()
        {
            using (SqlSrv sqlSrv = Connect())
            {
                Assert.True(sqlSrv.CheckSql(out Exception exception), exception?.Message);
                Assert.Empty(sqlSrv.Query("SELECT dok_Id, dok_NrPelny FROM dok__Dokument"));
                Assert.Null(sqlSrv.GetRow("SELECT dok_Id FROM dok__Dokument WHERE dok_Id = 1"));
                // No row gives the default the callers test for: 0, or null for text.
                Assert.Equal(0, sqlSrv.GetValue<int>("SELECT dok_id FROM dok__Dokument WHERE dok_Nrpelny = 'FS 1/2024'"));
                Assert.Null(sqlSrv.GetValue("SELECT kod FROM tw__Towar"));
                Assert.False(sqlSrv.ObjectExists("dbo.BRK_TB_OrderRelation", SqlSrv.DbObjectType.U));
                Assert.Null(sqlSrv.ExecTableRow("Konfiguracja", new[] { "A", "B" }).Column1);
            }
        }
    }
}
