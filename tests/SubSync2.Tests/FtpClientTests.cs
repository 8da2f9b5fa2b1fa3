using Broker.BrokerTypes;
using FTPClient.FTP;
using SOLVONIX;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// A real FTP server (pyftpdlib) on 127.0.0.1, serving a temporary folder.
    /// </summary>
    public sealed class FtpServerFixture : IDisposable
    {
        public const string User = "subsync";
        public const string Password = "secret";
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
        public int Port { get; }
        private readonly Process server;

        public FtpServerFixture()
        {
            Directory.CreateDirectory(Root);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {Port} -d \"{Root}\" -u {User} -P {Password} -w")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            for (var until = DateTime.Now.AddSeconds(15); ; System.Threading.Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) when (DateTime.Now < until && !server.HasExited) { }
            }
        }

        public Context Context(string folder, string password = Password)
        {
            Directory.CreateDirectory(Path.Combine(Root, folder, "orders"));
            Directory.CreateDirectory(Path.Combine(Root, folder, "processed"));
            return new Context
            {
                host = "127.0.0.1",
                port = Port,
                user = User,
                password = password,
                passive_mode = true,
                root_dir = "/" + folder + "/orders",
                processed_dir = "/" + folder + "/processed",
            };
        }

        public void Dispose()
        {
            try { server.Kill(); server.WaitForExit(5000); } catch { }
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    public class FtpClientTests : IClassFixture<FtpServerFixture>
    {
        private readonly FtpServerFixture ftp;

        public FtpClientTests(FtpServerFixture ftp)
        {
            this.ftp = ftp;
        }

        private string WriteOrder(Context context, string file, string number, params string[] positions)
        {
            var path = Path.Combine(ftp.Root, context.root_dir.TrimStart('/'), file);
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DOKUMENT>\n" +
                $"  <NUMER>{number}</NUMER>\n  <KONTRAHENT>Jan Kowalski</KONTRAHENT>\n  <POZYCJE>\n" +
                string.Concat(positions.Select(p => "    " + p + "\n")) +
                "  </POZYCJE>\n</DOKUMENT>\n");
            return path;
        }

        [Fact]
        public void Orders_AreListedReadAndMovedToProcessed()
        {
            var context = ftp.Context("orders");
            WriteOrder(context, "ZAM_1.xml", "ZAM/1",
                "<POZYCJA><SYMBOL>KUB-01</SYMBOL><NAZWA>Kubek</NAZWA><ILOSC>2</ILOSC><CENA>12.50</CENA></POZYCJA>",
                "<POZYCJA><SYMBOL>TAL-02</SYMBOL><NAZWA>Talerz</NAZWA><ILOSC>1</ILOSC><CENA>30</CENA></POZYCJA>");
            var second = WriteOrder(context, "ZAM_2.XML", "ZAM/2",
                "<POZYCJA><SYMBOL>KUB-01</SYMBOL><NAZWA>Kubek</NAZWA><ILOSC>1</ILOSC><CENA>12.50</CENA></POZYCJA>");
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(second), "readme.txt"), "not an order");

            using (var client = new FTPClient.FTP.FTPClient(context))
            {
                client.Test();

                var list = client.GetOrderList(0);
                Assert.Equal(new[] { "ZAM_1.xml", "ZAM_2.XML" }, list.Select(o => o.customer_name).OrderBy(n => n));
                Assert.All(list, o => Assert.Equal(o.customer_name.GetHashCode().ToString(), o.id));
                Assert.Single(client.GetOrderList(1));

                var id = "ZAM_1.xml".GetHashCode();
                var order = client.GetOrder(id);
                Assert.Equal("ZAM/1", order.NUMER);
                Assert.Equal("Jan Kowalski", order.KONTRAHENT);
                Assert.Equal("ZAM_1.xml", order.FILE);
                Assert.Equal(new[] { "KUB-01", "TAL-02" }, order.POZYCJE.Select(p => p.SYMBOL));
                Assert.Equal(2m, order.POZYCJE[0].ILOSC);
                Assert.Equal(12.50m, order.POZYCJE[0].CENA);

                client.MarkOrderProcessed(id);
                Assert.True(File.Exists(Path.Combine(ftp.Root, "orders", "processed", "ZAM_1.xml")));
                Assert.False(File.Exists(Path.Combine(ftp.Root, "orders", "orders", "ZAM_1.xml")));
                Assert.Equal(new[] { "ZAM_2.XML" }, client.GetOrderList(0).Select(o => o.customer_name));

                Assert.Throws<KeyNotFoundException>(() => client.GetOrder("ZAM_3.xml".GetHashCode()));
                Assert.Throws<KeyNotFoundException>(() => client.MarkOrderProcessed("ZAM_3.xml".GetHashCode()));
            }
        }

        [Fact]
        public void OrderAddedLater_IsReadOnceTheListShowsIt()
        {
            var context = ftp.Context("later");
            WriteOrder(context, "ZAM_1.xml", "ZAM/1");

            using (var client = new FTPClient.FTP.FTPClient(context))
            {
                client.GetOrderList(0);
                Assert.Equal("ZAM/1", client.GetOrder("ZAM_1.xml".GetHashCode()).NUMER);

                WriteOrder(context, "ZAM_2.xml", "ZAM/2");
                Assert.Equal(2, client.GetOrderList(0).Count);
                Assert.Equal("ZAM/2", client.GetOrder("ZAM_2.xml".GetHashCode()).NUMER);
                client.MarkOrderProcessed("ZAM_2.xml".GetHashCode());
                Assert.True(File.Exists(Path.Combine(ftp.Root, "later", "processed", "ZAM_2.xml")));
            }
        }

        [Fact]
        public void Products_AreUploadedAsProductsXml()
        {
            using (var client = new FTPClient.FTP.FTPClient(ftp.Context("products")))
            {
                client.CreateProducts(new List<Product>
                {
                    new Product { symbol = "KUB-01", name = "Kubek" },
                    new Product { symbol = "TAL-02", name = "Talerz" },
                });
            }

            var uploaded = XmlHelper.Deserialize<List<Product>>(File.ReadAllText(Path.Combine(ftp.Root, "products.xml")));
            Assert.Equal(new[] { "KUB-01", "TAL-02" }, uploaded.Select(p => p.symbol));
            Assert.Equal(new[] { "Kubek", "Talerz" }, uploaded.Select(p => p.name));
        }

        [Fact]
        public void WrongPassword_ReachesCallerAsNotLoggedIn()
        {
            using (var client = new FTPClient.FTP.FTPClient(ftp.Context("login", "wrong")))
            {
                var test = Assert.Throws<WebException>(() => client.Test());
                Assert.Equal(FtpStatusCode.NotLoggedIn, ((FtpWebResponse)test.Response).StatusCode);

                var upload = Assert.Throws<WebException>(() => client.CreateProducts(new List<Product>()));
                Assert.Equal(FtpStatusCode.NotLoggedIn, ((FtpWebResponse)upload.Response).StatusCode);
            }
        }
    }
}
