using AllegroApi;
using AllegroClient;
using AllegroClient.REST_Types;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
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
    /// The Allegro API stand-in on 127.0.0.1 with four orders, and one device sign-in through the
    /// client that the tests share (the client waits a fixed 25 s before its first poll).
    /// </summary>
    public sealed class AllegroApiFixture : IDisposable
    {
        public const string Login = "sprzedawca-testowy";
        public const string ReadyOld = "a0000000-0000-0000-0000-000000000001";
        public const string ReadyNew = "a0000000-0000-0000-0000-000000000002";
        public const string ReadyToShip = "a0000000-0000-0000-0000-000000000003";
        public const string Bought = "a0000000-0000-0000-0000-000000000004";

        private readonly AllegroApiServer server;

        public GetDeviceFlowAccessTokensResult SignIn { get; }

        public AllegroApiFixture()
        {
            var orders = new JArray(
                Order(ReadyOld, "READY_FOR_PROCESSING", "PROCESSING", "2024-05-01T10:00:00Z"),
                Order(ReadyNew, "READY_FOR_PROCESSING", "NEW", "2024-05-03T10:00:00Z"),
                Order(ReadyToShip, "READY_FOR_PROCESSING", "NEW", "2024-05-02T10:00:00Z"),
                Order(Bought, "BOUGHT", "NEW", "2024-05-04T10:00:00Z"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new AllegroApiServer(new AllegroStore(orders.Cast<JObject>()), Login);
            server.Start(port);

            var client = new AllegroRESTClient(Context());
            var auth = client.GetDeviceFlowVerificationUrl();
            // The user opens the verification address and grants access.
            using (var web = new WebClient()) web.DownloadString(auth.verification_uri_complete);
            SignIn = client.GetDeviceFlowAccessTokens(auth);
        }

        private static JObject Order(string id, string status, string fulfillment, string date)
        {
            return new JObject { ["id"] = id, ["status"] = status, ["fulfillment"] = new JObject { ["status"] = fulfillment }, ["lastOrderDate"] = date };
        }

        public Context Context()
        {
            var url = server.BaseUrl;
            return new Context
            {
                serverUrl = url,
                frontUrl = url,
                deviceAuthUrl = url + "auth/oauth/device",
                deviceTokenUrl = url + "auth/oauth/token",
                imageUploadUrl = url + "sale/images",
                access_token = SignIn?.access_token,
                refresh_token = SignIn?.refresh_token,
            };
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }

    public class AllegroClientTests : IClassFixture<AllegroApiFixture>
    {
        private readonly AllegroApiFixture allegro;

        public AllegroClientTests(AllegroApiFixture allegro)
        {
            this.allegro = allegro;
        }

        [Fact]
        public void DeviceSignIn_ThenRefresh_RenewsTheTokensInTheTokenFile()
        {
            var tokenFile = Path.GetTempFileName();
            try
            {
                var context = allegro.Context();
                context.useTokenFile = true;
                context.tokenFile = tokenFile;
                context.SaveTokensToTokenFile();
                var client = new AllegroRESTClient(context);

                Assert.Equal(AllegroApiFixture.Login, client.GetCurrentAccountID());

                client.RefreshToken();

                var tokens = File.ReadAllLines(tokenFile);
                Assert.NotEqual(allegro.SignIn.access_token, tokens[0]);
                Assert.NotEqual(allegro.SignIn.refresh_token, tokens[1]);
                Assert.Equal(AllegroApiFixture.Login, client.GetCurrentAccountLogin());
                Assert.InRange(AllegroRESTClient.GetTokenExpirationDate(client.token, Context.ServiceType.Production), DateTime.Now.AddHours(1), DateTime.Now.AddDays(1));
            }
            finally
            {
                File.Delete(tokenFile);
            }
        }

        [Fact]
        public void ListOrders_GivesTheReadyOnesNewestFirst_AndReadsOne()
        {
            var client = new AllegroRESTClient(allegro.Context());

            var orders = client.GetOrdersList(null, 0).Select(o => o.id).ToList();
            var newest = client.GetOrdersList(null, 1).Select(o => o.id).ToList();
            var order = client.GetOrder(AllegroApiFixture.ReadyOld);

            Assert.Equal(new[] { AllegroApiFixture.ReadyNew, AllegroApiFixture.ReadyToShip, AllegroApiFixture.ReadyOld }, orders);
            Assert.Equal(new[] { AllegroApiFixture.ReadyNew }, newest);
            Assert.Equal(AllegroApiFixture.ReadyOld, order.id);
            Assert.Equal("PROCESSING", order.fulfillment.status);
        }

        [Fact]
        public void CreateOffer_ThenUpdatePriceAndStock()
        {
            var context = allegro.Context();
            context.default_offer_invoice_type = "VAT";
            context.limit_quantity = 5;
            var client = new AllegroRESTClient(context);
            var product = new Product
            {
                name = "Kubek ceramiczny 300 ml",
                symbol = "KUB-300",
                quantity = 12,
                Price = new Price { price_gross = 24.99m, vat_rate = 23 },
                images = new List<byte[]> { new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 } },
            };

            var id = client.CreateOffer(product);
            var created = client.GetOffer(id.ToString());
            client.UpdatePrice(id, 19.5m);
            var update = client.UpdateOffer(id, 3, null, null, null, false);
            var queued = !update.accepted && update.operation_url != null;
            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(Math.Max(0, (update.retry_after - DateTime.Now).TotalMilliseconds) + 200));
            client.GetProductOfferOperation(update);
            var updated = client.GetOffer(id.ToString());
            var listed = client.GetSaleOffers(new[] { "KUB-300" }).Single();

            Assert.Equal("KUB-300", created.external.id);
            Assert.Equal(24.99m, created.sellingMode.price.amount);
            Assert.Equal(5, created.stock.available);
            Assert.StartsWith(context.imageUploadUrl.Replace("sale/images", "images/"), created.images.Single().url);
            Assert.True(queued);
            Assert.True(update.accepted);
            Assert.Equal(19.5m, updated.sellingMode.price.amount);
            Assert.Equal(3, updated.stock.available);
            Assert.Equal(19.5m, listed.sellingMode.price.amount);
        }

        [Fact]
        public void SetFulfillmentStatus_IsReadBack()
        {
            var client = new AllegroRESTClient(allegro.Context());

            client.SetOrderFulfillmentStatus(AllegroApiFixture.ReadyToShip, "SENT");

            Assert.Equal("SENT", client.GetOrder(AllegroApiFixture.ReadyToShip).fulfillment.status);
            Assert.Equal(new[] { AllegroApiFixture.ReadyToShip }, client.GetOrdersList(new[] { "SENT" }, 0).Select(o => o.id));
        }

        [Fact]
        public void ErrorReplies_ReachTheCaller()
        {
            var client = new AllegroRESTClient(allegro.Context());

            // A command's error list becomes the user messages alone.
            var refused = Assert.Throws<Exception>(() => client.SetOrderFulfillmentStatus(AllegroApiFixture.ReadyOld, "DELIVERED"));
            // A read keeps the HTTP error with the reply's body.
            var missing = Assert.Throws<Exception>(() => client.GetOrder("no-such-order"));

            Assert.Equal("Nieprawidłowy status realizacji zamówienia: DELIVERED", refused.Message);
            Assert.Equal("PROCESSING", client.GetOrder(AllegroApiFixture.ReadyOld).fulfillment.status);
            Assert.Contains("404", missing.Message);
            Assert.Contains("\"code\":\"NOT_FOUND\"", missing.Message);
        }
    }
}
