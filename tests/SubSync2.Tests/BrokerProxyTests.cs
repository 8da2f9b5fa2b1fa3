using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using ShopBroker;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The shop platforms' BrokerProxy, made by BrokerProxyFactory as the program makes it, against
    /// the shop-side broker stand-in (stubs/ShopBroker) on 127.0.0.1, whose address and key come
    /// from the BrokerUrl and BrokerToken settings. Each test gets a fresh shop from sample-broker-shop.json.
    /// </summary>
    [Collection("Settings")]
    public sealed class BrokerProxyTests : IDisposable
    {
        private const string Token = "test-broker-token";
        private readonly ShopBrokerServer server;
        private readonly string config = Path.Combine(Path.GetTempPath(), "broker-" + Guid.NewGuid().ToString("N") + ".config");

        public BrokerProxyTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var data = Path.Combine(Path.GetDirectoryName(typeof(Shop).Assembly.Location), "sample-broker-shop.json");
            server = new ShopBrokerServer(Shop.Load(data), Token);
            server.Start(port);
            UseSettings(server.BaseUrl + "connector.php", Token);
        }

        public void Dispose()
        {
            server.Dispose();
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            SOLVONIX.Settings.ClearCache();
            File.Delete(config);
        }

        private void UseSettings(string url, string token)
        {
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings>" +
                $"<add key=\"BrokerUrl\" value=\"{url}\"/><add key=\"BrokerToken\" value=\"{token}\"/></appSettings></configuration>");
            // the program's own way to point Settings at another config file
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), config);
            SOLVONIX.Settings.ClearCache();
        }

        [Fact]
        public void Orders_ListGetMarkImportedAndSetStatus()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                var list = broker.GetOrderListCommand(null, new List<string> { "Nowe", "2" }, 10).Orders;
                Assert.Equal(new[] { "1002", "1001" }, list.Select(o => o.id));
                Assert.Equal("Anna Nowak", list[1].customer_name);
                Assert.Single(broker.GetOrderListCommand(null, null, 1).Orders);

                var order = broker.GetOrdersCommand(new List<long> { 1001 }, null).Orders.Single();
                Assert.Equal("KUBEK-BIALY", order.Positions[0].symbol);
                Assert.Equal(30.00m, order.Positions[0].Price.price_gross);
                Assert.Equal("Warszawa", order.CustomerShipping.city);
                Assert.Equal(1003, broker.GetOrdersBySubIdsCommand(new List<string> { "SHOP-7F3A" }, null).Orders.Single().id);

                Assert.Equal(OrderMarkerStorage.Order, broker.GetOrderMarkerStorage());
                var imported = broker.SetOrdersAsImportedCommand(new List<OrderImportFlag> { new OrderImportFlag { order_id = 1001 }, new OrderImportFlag { order_id = 9999 } });
                Assert.Equal(new[] { true, false }, imported.Results.Select(r => r.success));
                Assert.True(broker.GetOrderListCommand(null, null, 0).Orders.Single(o => o.id == "1001").imported);

                var statuses = broker.GetOrderStatusesCommand().Statuses;
                var set = broker.SetOrderStatusCommand(new List<OrderStatusFlag>
                {
                    new OrderStatusFlag { order_id = 1001, status = statuses.Single(s => s.name == "Wysłane").id },
                    new OrderStatusFlag { order_id = 1002, status = "77" },
                });
                Assert.Equal(new[] { true, false }, set.Results.Select(r => r.success));
                Assert.Equal("Wysłane", broker.GetOrdersCommand(new List<long> { 1001 }, null).Orders.Single().Status.name);
            }
        }

        [Fact]
        public void Products_CreateListAndUpdateStock()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.WooCommerce))
            {
                var created = broker.CreateProductsCommand(new List<Product>
                {
                    new Product { local_id = 11, symbol = "DZBANEK", name = "Dzbanek 1 l", quantity = 5, enabled = true, Price = new Price { price_net = 40m, price_gross = 49.20m, vat_rate = 23m, currency = "PLN" } },
                    new Product { local_id = 12, symbol = "KUBEK-BIALY", name = "Kubek drugi raz" },
                }, null, null, null);
                Assert.Equal(new long[] { 11, 12 }, created.Results.Select(r => r.id));
                Assert.Equal(new[] { true, false }, created.Results.Select(r => r.success));

                var list = broker.GetProductsListCommand(0, false).ProductListItem.ToList();
                var newId = list.Single(p => p.symbol == "DZBANEK").id;
                Assert.Equal(created.Results[0].message, newId.ToString());
                Assert.Equal(new long[] { 505, 506 }, list.Single(p => p.symbol == "KOSZULKA").variant_ids);
                Assert.DoesNotContain(list, p => p.is_variant);
                Assert.Contains(broker.GetProductsListCommand(0, true).ProductListItem, p => p.symbol == "KOSZULKA-M" && p.is_variant);

                var stock = broker.UpdateProductsCommand(new List<Product>
                {
                    new Product { id = newId, local_id = 11, quantity = 17, name = "Nie ta nazwa" },
                    new Product { id = 9999, local_id = 13, quantity = 1 },
                }, null, null, false, false, false, true, false, false, false, false, false, false, false, false, false, null);
                Assert.Equal(new[] { true, false }, stock.Results.Select(r => r.success));

                var read = broker.GetProductsCommand(new List<long> { newId, 8888 }, new List<long>(), false, false, 0);
                Assert.Equal(17m, read.Products.Single().quantity);
                Assert.Equal("Dzbanek 1 l", read.Products.Single().name);
                Assert.Equal(49.20m, read.Products.Single().Price.price_gross);
                Assert.Equal(8888, read.Errors.Single().id);
            }
        }

        [Fact]
        public void Returns_ListPagesAndSetStatus()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                var first = broker.GetOrderReturnListCommand(null, new List<string> { "Zgłoszony", "Przyjęty" }, 2, null, null);
                Assert.Equal(new RemoteOrSubId[] { 7001, 7002 }, first.OrderReturns.Select(r => r.return_id));
                Assert.True(first.BrokerHasMoreOrderReturnsElementsThanLimit);
                var next = broker.GetOrderReturnListCommand(null, new List<string> { "Zgłoszony", "Przyjęty" }, 2, first.OrderReturns.Max(r => r.return_id), first.LastItemOffset);
                Assert.Equal(new RemoteOrSubId[] { 7003 }, next.OrderReturns.Select(r => r.return_id));
                Assert.False(next.BrokerHasMoreOrderReturnsElementsThanLimit);

                var details = broker.GetOrderReturnPositionDetailsCommand(7001);
                Assert.Equal("KUBEK-BIALY", details.OrderReturnPositions.Single().Symbol);
                Assert.Equal(2, details.OrderPositonData.Length);

                var set = broker.SetOrderReturnStatusCommand(new RemoteOrSubId[] { 7001, 7999 }, 11);
                Assert.Equal(new[] { true, false }, set.Results.Select(r => r.success));
                Assert.Equal(7001, set.Results[0].id);
                var accepted = broker.GetOrderReturnListCommand(null, new List<string> { "11" }, 10, null, null).OrderReturns;
                Assert.Equal(new RemoteOrSubId[] { 7001, 7003 }, accepted.Select(r => r.return_id));
            }
        }

        [Fact]
        public void CustomersExport_StoresByEmail_ResultsKeyedByErpId()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                var page = new List<Customer> { new Customer { id = "17", email = "anna.nowak@example.test" }, new Customer { id = "18", name = "Bez maila" } };
                var first = broker.CreateCustomersCommand(page, true, "Witamy", false);
                Assert.Equal(new long[] { 17, 18 }, first.Results.Select(r => r.id));
                Assert.Equal(new[] { true, false }, first.Results.Select(r => r.success));
                Assert.False(broker.CreateCustomersCommand(page.Take(1).ToList(), false, null, false).Results.Single().success);
                Assert.Equal(first.Results[0].message, broker.CreateCustomersCommand(page.Take(1).ToList(), false, null, true).Results.Single().message);
            }
        }

        [Fact]
        public void LearnSymbols_AssignsSymbolToProduct_RefusesTakenSymbol()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                var results = broker.AssignProductSymbolCommand(new List<ProductSymbolAssignment>
                {
                    new ProductSymbolAssignment { ProductID = 503, PositionID = 1, Symbol = "PODKLADKA-KORK" },
                    new ProductSymbolAssignment { ProductID = 502, PositionID = 2, Symbol = "KUBEK-BIALY" },
                });
                Assert.Equal(new[] { "1 True PODKLADKA-KORK", "2 False" }, results.Results.Select(r => r.id + " " + r.success + (r.success ? " " + r.message : "")));
                Assert.Equal("PODKLADKA-KORK", broker.GetProductsCommand(new List<long> { 503 }, new List<long>(), false, false, 0).Products.Single().symbol);
            }
        }

        [Fact]
        public void VariantExport_CreatesParentWithVariants_FinalDataFromVariants()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.WooCommerce))
            {
                var variants = new[] { "S", "M" }.Select((size, i) => new Product
                {
                    local_id = 41 + i, symbol = "BLUZA-" + size, name = "Bluza " + size, model = "BLUZA", quantity = 2 + i, enabled = true,
                    attributes = new List<IdNamePair> { new IdNamePair("rozmiar", size) }, Price = new Price { price_gross = 100m + 10 * i },
                });
                var created = broker.CreateVariableProductsCommand(SubSync2.Forms.VariantBuilder.BuildVariableProducts(variants, out var errors, true), null);
                Assert.Equal(new long[] { 41, 42 }, created.Results.Select(r => r.id));
                Assert.All(created.Results, r => Assert.True(r.success));
                Assert.False(broker.CreateVariableProductsCommand(SubSync2.Forms.VariantBuilder.BuildVariableProducts(variants, out errors, true), null).Results.Any(r => r.success));

                broker.UpdateFinalVariantDataCommand();
                var parent = broker.GetProductsListCommand(0, false).ProductListItem.Single(p => p.symbol == "BLUZA");
                Assert.Equal(created.Results.Select(r => long.Parse(r.message)), parent.variant_ids);
                var product = broker.GetProductsCommand(new List<long> { parent.id }, new List<long>(), false, false, 0).Products.Single();
                Assert.Equal(5m, product.quantity);
                Assert.Equal(100m, product.Price.price_gross);
            }
        }

        [Fact]
        public void PriceCheck_MassProductsLackUnboundLevel_UntilAnErpLevelIsBound()
        {
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                var missing = broker.GetMassProducts().SelectMany(p => p.PricesLackingInSfera).Select(p => p.Slownik.Value).Distinct().ToList();
                Assert.Equal(new[] { "Hurt" }, missing);
                Assert.Null(broker.GetPricesBindings().TemporaryMapping);
                var levels = new List<PriceLevelMapping> { new PriceLevelMapping { PriceInSfera = 1, PriceInStore = "Detal" } };
                Assert.Equal(new[] { "Hurt" }, broker.PrepareAvailablePricesWhenSomethingMissingInSfera(missing, levels));
                levels.Add(new PriceLevelMapping { PriceInSfera = 2, PriceInStore = "Hurt" });
                Assert.Empty(broker.PrepareAvailablePricesWhenSomethingMissingInSfera(missing, levels));
                Assert.DoesNotContain(broker.GetMassProducts(), p => p.PricesLackingInSfera.Any());
            }
        }

        [Fact]
        public void AdvancedSettings_ListEndsWithTheBrokersItems()
        {
            Program.StorePlatform = StorePlatform.Shop;
            var last = SubSync2.Forms.AdvancedConfigForm.GetConfigItems().Last();
            Assert.Equal("BrokerOrdersPageSize", last.Name);
            Assert.Equal(SubSync2.Forms.AdvancedConfigForm.ConfigItem.ValueType.Int, last.Type);
        }

        [Fact]
        public void WrongToken_FailsWithBrokersMessageButGivesNoScope()
        {
            UseSettings(server.BaseUrl + "connector.php", "wrong-token");
            using (var broker = BrokerProxy.BrokerProxyFactory(StorePlatform.Shop))
            {
                var error = Assert.Throws<Exception>(() => broker.GetOrderStatusesCommand());
                Assert.Contains("Nieprawidłowy klucz brokera", error.Message);
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)((WebException)error.InnerException).Response).StatusCode);
                // the settings window reads the scope as it opens, so the key can be mended there
                Assert.Equal((Scope)0, broker.GetScope());
            }
        }
    }
}
