using App.Resources2;
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using SOLVONIX;
using Temu.Client;
using Temu.Config;
using TemuApi;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// TemuClient against the Temu API stand-in (stubs/TemuApi) on 127.0.0.1, reached through the
    /// TemuApiBaseEndpoint setting. Each test gets a fresh shop from sample-shop.json. The main
    /// window's order import of Temu orders reaches the ERP on the SQL Server stand-in.
    /// </summary>
    [Collection("Settings")]
    public sealed class TemuClientTests : IClassFixture<SqlServerStandIn>, IDisposable
    {
        private const string AppKey = "test-app-key", AppSecret = "test-app-secret", AccessToken = "test-access-token";
        private readonly TemuApiServer server;
        private readonly SqlServerStandIn sqlServer;
        private readonly string config = Path.Combine(Path.GetTempPath(), "temu-" + Guid.NewGuid().ToString("N") + ".config");

        public TemuClientTests(SqlServerStandIn sqlServer)
        {
            this.sqlServer = sqlServer;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var data = Path.Combine(Path.GetDirectoryName(typeof(TemuShop).Assembly.Location), "sample-shop.json");
            server = new TemuApiServer(TemuShop.Load(data), AppKey, AppSecret, AccessToken);
            server.Start(port);

            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings>" +
                $"<add key=\"TemuApiBaseEndpoint\" value=\"{server.BaseUrl}\"/><add key=\"TemuAppKey\" value=\"{AppKey}\"/>" +
                $"<add key=\"TemuAppSecret\" value=\"{AppSecret}\"/><add key=\"TemuAuthCode\" value=\"{AccessToken}\"/>" +
                "<add key=\"TemuInvoiceCustomerNip\" value=\"1234567890\"/><add key=\"TemuInvoiceCustomerName\" value=\"Temu klient\"/>" +
                "<add key=\"TemuInvoiceCustomerCountryCodeIso\" value=\"IE\"/></appSettings></configuration>");
            // the program's own way to point Settings at another config file
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
            SOLVONIX.Settings.ClearCache();
        }

        public void Dispose()
        {
            server.Dispose();
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            SOLVONIX.Settings.ClearCache();
            File.Delete(config);
        }

        private static TemuClient Client() => new TemuClient(new Context(StorePlatform.Temu, true));

        private static Product Priced(long localId, string symbol, decimal gross) => new Product { local_id = localId, symbol = symbol, Price = new Price { price_gross = gross, currency = "PLN" } };

        [Fact]
        public void UpdateProductPrices_ChangesPriceThatReadsBack()
        {
            using (var client = Client())
            {
                var results = client.UpdateProductPrices(new List<Product> { Priced(1, "KUBEK-BIALY", 31.9m), Priced(2, "KUBEK-CZARNY", 27.5m), Priced(3, "BRAK", 10m) }).ToList();

                Assert.Equal(new[] { true, true, false }, results.Select(r => r.success));
                Assert.Contains("BRAK", results[2].message);
                var read = client.GetProducts(new List<long> { 1101, 1102 }, false, false).Products;
                Assert.Equal(new[] { 31.90m, 27.50m }, read.Select(p => p.Price.price_gross));
                Assert.Equal(25.93m, read[0].Price.price_net);
            }
        }

        [Fact]
        public void UpdateProductStocks_SetsStockAndReportsRejectedSku()
        {
            using (var client = Client())
            {
                var products = new[] { ("KUBEK-CZARNY", 12m), ("KOSZ-M", 0m), ("KUBEK-BIALY", -1m) }
                    .Select((p, i) => new Product { local_id = i + 1, symbol = p.Item1, quantity = p.Item2 }).ToList();

                var results = client.UpdateProductStocks(products);

                Assert.Equal(new[] { true, true, false }, results.Select(r => r.success));
                Assert.Contains("SkuId: 1101", results[2].message);
                Assert.Equal(new decimal?[] { 10, 12, 0 }, client.GetProducts(new List<long> { 1101, 1102, 1201 }, false, false).Products.Select(p => p.quantity));
            }
        }

        [Fact]
        public void CreateProducts_AddsEachVariantAndRefusesUsedSymbol()
        {
            Product Variant(long localId, string symbol, string ean, int category) => new Product
            {
                local_id = localId, symbol = symbol, name = "Kubek termiczny " + symbol, description = "Stal nierdzewna", ean = ean,
                unit = "szt.", quantity = 5, weight = 0.5m, categories = new List<int> { category }, images = new List<byte[]> { new byte[] { 1, 2, 3 } },
                Price = new Price { price_gross = 59m, currency = "PLN" },
            };

            using (var client = Client())
            {
                // TERMO-500 is put in the leaf 110 itself, the others in its parent 100
                var results = client.CreateProducts(new List<Product> { Variant(1, "TERMO-300", "5901234123464", 100), Variant(2, "TERMO-500", null, 110), Variant(3, "KUBEK-BIALY", null, 100) }).Results;

                Assert.Equal(new[] { true, true, false }, results.Select(r => r.success));
                Assert.StartsWith("Goods Id: ", results[0].message);
                Assert.Contains("KUBEK-BIALY już istnieje", results[2].message);

                var created = client.GetProductListItems().Where(p => p.symbol.StartsWith("TERMO-")).ToList();
                Assert.Equal(new[] { "TERMO-300", "TERMO-500" }, created.Select(p => p.symbol));
                var read = client.GetProducts(created.Select(p => p.id).ToList(), true, true).Products;
                Assert.All(read, p => Assert.Equal((59m, 5m, 110, 1), (p.Price.price_gross, p.quantity.Value, p.categories.Single(), p.image_urls.Count)));
                Assert.Equal(new[] { "5901234123464", null }, read.Select(p => p.ean));
            }
        }

        [Fact]
        public void CreateProducts_ProductWithoutSymbol_FailsAlone()
        {
            var products = new[] { "TERMO-300", null }.Select((symbol, i) => new Product
            {
                local_id = i + 1, symbol = symbol, name = "Kubek termiczny", description = "Stal nierdzewna", unit = "szt.", quantity = 5, weight = 0.5m,
                categories = new List<int> { 100 }, images = new List<byte[]> { new byte[] { 1, 2, 3 } }, Price = new Price { price_gross = 59m, currency = "PLN" },
            }).ToList();

            using (var client = Client())
            {
                var results = client.CreateProducts(products).Results;

                Assert.Equal(new[] { true, false }, results.Select(r => r.success));
                Assert.Equal("Pusty symbol produktu", results[1].message);
            }
        }

        /// <summary>
        /// Another Temu store, from sample-shop.json changed by <paramref name="change"/>, and a
        /// context for it.
        /// </summary>
        private static (TemuApiServer, Context) OtherStore(Func<string, string> change)
        {
            var sample = Path.Combine(Path.GetDirectoryName(typeof(TemuShop).Assembly.Location), "sample-shop.json");
            var data = Path.Combine(Path.GetTempPath(), "temu-other-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(data, change(File.ReadAllText(sample)));
            var other = new TemuApiServer(TemuShop.Load(data), AppKey, AppSecret, AccessToken);
            File.Delete(data);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            other.Start(port);
            return (other, new Context(StorePlatform.Temu, true) { shop_url = other.BaseUrl });
        }

        [Fact]
        public void UpdateProductPrices_InTwoStores_PricesEachStoresOwnSku()
        {
            // The other store has the two mugs' symbols the other way round.
            var (other, otherContext) = OtherStore(json => json.Replace("KUBEK-BIALY", "#").Replace("KUBEK-CZARNY", "KUBEK-BIALY").Replace("#", "KUBEK-CZARNY"));
            using (other)
            {
                using (var client = Client())
                    client.GetProductListItems();

                using (var otherClient = new TemuClient(otherContext))
                {
                    Assert.True(Assert.Single(otherClient.UpdateProductPrices(new List<Product> { Priced(1, "KUBEK-BIALY", 31.9m) })).success);
                    var read = otherClient.GetProducts(new List<long> { 1101, 1102 }, false, false).Products;
                    Assert.Equal(new[] { ("KUBEK-CZARNY", 25.00m), ("KUBEK-BIALY", 31.90m) }, read.Select(p => (p.symbol, p.Price.price_gross)));
                }
            }
        }

        [Fact]
        public void UpdateProductStocks_SymbolTwiceInTheStore_StillUpdatesTheBatch()
        {
            // In the other store the shirt carries the white mug's symbol as well.
            var (other, otherContext) = OtherStore(json => json.Replace("\"KOSZ-M\"", "\"KUBEK-BIALY\""));
            using (other)
            using (var client = new TemuClient(otherContext))
            {
                var products = new[] { ("KUBEK-BIALY", 3m), ("KUBEK-CZARNY", 12m) }
                    .Select((p, i) => new Product { local_id = i + 1, symbol = p.Item1, quantity = p.Item2 }).ToList();

                Assert.Equal(new[] { true, true }, client.UpdateProductStocks(products).Select(r => r.success));
                Assert.Equal(new decimal?[] { 12 }, client.GetProducts(new List<long> { 1102 }, false, false).Products.Select(p => p.quantity));
            }
        }

        [Fact]
        public void GetOrderList_FiltersByStatusAndOrdersReadInFull()
        {
            using (var client = Client())
            {
                Assert.Contains(client.GetOrderStatuses(), s => s.id == "UnShipping");

                var list = client.GetOrderList(new List<string> { "unshipping" }, 0);
                Assert.Equal(new[] { "PO-076-00003", "PO-076-00001" }, list.Select(o => o.sub_id));
                Assert.All(list, o => Assert.Equal("2", o.Status.id));

                var order = client.GetOrderBySubId("PO-076-00001");
                Assert.Equal((54.99m, 5.00m, "PLN"), (order.total, order.total_discount.Value, order.currency));
                Assert.Equal(("Jan Kowalski", "PL", "Warszawa", "600100200"), (order.CustomerShipping.name, order.CustomerShipping.country_iso_code, order.CustomerShipping.city, order.CustomerShipping.phone));
                Assert.Equal(new[] { ("KUBEK-BIALY", 50.00m), (null, 9.99m) }, order.Positions.Select(p => (p.symbol, p.Price.price_gross)));
                Assert.Equal(23m, order.Positions[0].Price.vat_rate);

                // other delivery channels are billed to the marketplace customer from the settings
                var other = client.GetOrderBySubId("PO-076-00003").CustomerPayment;
                Assert.Equal(("Temu klient", "1234567890", "IE"), (other.name, other.vat_id, other.country_iso_code));
            }
        }

        [Fact]
        public void OrderImport_FetchesTheCheckedOrdersBySubIdThenStopsAtTheLicence()
        {
            // The ERP (Subiekt GT on the SQL Server stand-in), whose licence check the import reaches.
            SOLVONIX.Settings.Set(StringTable.StringAt1911(), "GT");
            sqlServer.UseAsGtDatabase();
            Program.Licensing = new SOLVONIX.License();
            StorePlatform platform = Program.StorePlatform;
            Program.StorePlatform = StorePlatform.Temu;
            try
            {
                using (var client = Client())
                using (var form = new MainForm())
                {
                    // The orders as Temu lists them, each known by its sub id, checked on the list.
                    var listed = client.GetOrderList(new List<string> { "unshipping" }, 0);
                    ((OrderListPresenter)form.Controls.Find("ZamówieniaControl", true).Single()).SetOrderItems(new SortableBindingList<Binding_OrderListItem>(Binding_OrderListItem.CreateItems(listed)));

                    typeof(MainForm).GetMethod("SyncOrders", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

                    // The orders were read from Temu by their sub ids, so the import went on to the
                    // ERP, whose login stops at the refused licence.
                    var activities = (System.ComponentModel.BindingList<Binding_Activity>)typeof(MainForm).GetField("activities", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    var import = activities.Single(a => a.Text.StartsWith("Importuję"));
                    Assert.True(import.HasError);
                    Assert.Equal("[System.Exception] - " + StringTable.LookupString5920(), import.Details.Details.Trim());
                }
            }
            finally
            {
                Program.StorePlatform = platform;
            }
        }

        [Fact]
        public void ApiErrorReply_ReachesCallerAsException()
        {
            var context = new Context(StorePlatform.Temu, true) { app_secret = "wrong-secret" };
            using (var client = new TemuClient(context))
            {
                var error = Assert.Throws<Exception>(() => client.GetOrderList(new List<string> { "Pending" }, 0));
                Assert.Equal($"Błąd Api Temu, kod: {TemuApiServer.InvalidSign}, wiadomość: sign is invalid", error.Message);
            }
        }
    }
}
