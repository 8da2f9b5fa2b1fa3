using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using App.Resources2;
using Broker.BrokerTypes;
using LorbeTor;
using Newtonsoft.Json.Linq;
using ShopBroker;
using SubSync2.BLL.Interfaces;
using SubSync2.BLL.Model.Command;
using SubSync2.BLL.Model.OrderReturn;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The order-return PDF feedback service as Program creates it (Program.serviceCommand, the
    /// main window's, and Program.OrderReturnFeedback, the returns form's), sending to the shop-broker stand-in
    /// whose address and key come from the settings, for returns the ERP side gives it.
    /// </summary>
    [Collection("Settings")]
    public sealed class OrderReturnFeedbackTests : IDisposable
    {
        private const string Token = "test-broker-token";
        private readonly Shop shop;
        private readonly ShopBrokerServer server;
        private readonly LicenseServer.LicenseServer licence;
        private readonly string licenceAddress = GeneralSettings.Default.LicenseServerAddress;
        private readonly string config = Path.Combine(Path.GetTempPath(), "returns-" + Guid.NewGuid().ToString("N") + ".config");

        public OrderReturnFeedbackTests()
        {
            shop = Shop.Load(Path.Combine(Path.GetDirectoryName(typeof(Shop).Assembly.Location), "sample-broker-shop.json"));
            server = new ShopBrokerServer(shop, Token);
            server.Start(FreePort());
            licence = new LicenseServer.LicenseServer(FreePort());
            GeneralSettings.Default["LicenseServerAddress"] = licence.BaseAddress;
        }

        public void Dispose()
        {
            GeneralSettings.Default["LicenseServerAddress"] = licenceAddress;
            AppDomain.CurrentDomain.SetData(StringTable.StringAt1984(), null);
            SOLVONIX.Settings.ClearCache();
            File.Delete(config);
            server.Dispose();
            licence.Dispose();
        }

        /// <summary>
        /// Starts the program's wiring with the broker settings pointing at the stand-in.
        /// </summary>
        private void StartProgram(string token)
        {
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings>" +
                $"<add key=\"BrokerUrl\" value=\"{server.BaseUrl}connector.php\"/><add key=\"BrokerToken\" value=\"{token}\"/></appSettings></configuration>");
            Program.Initialize(StartupConditionsData.Parse(new[] { "/config=" + config }));
        }

        [Fact]
        public void SendOrderReturnPdfToShop_SendsAndMarksTheKsefRealisedReturnOnly()
        {
            StartProgram(Token);
            var erp = new ErpReturns();
            erp.Add(7001, 501, "KFS 1/2026", realisedInKsef: true);
            erp.Add(7002, 502, "KFS 2/2026", realisedInKsef: false);

            ServiceCommand command = Program.serviceCommand.SendOrderReturnPdfToShop(erp);

            CommandResult sent = Assert.Single(command.Results);
            Assert.True(sent.success, sent.message);
            Assert.Equal(7001, sent.id);
            Assert.Equal(new long[] { 7001 }, erp.Marked.Select(id => (long)id));
            Assert.Contains(command.ServiceUtilityResults, r => r.message == StringTables.StringTable.GetString6() + "502");
            JObject pdf = ReturnInShop(7001).Value<JObject>("pdf_document");
            Assert.Equal("KFS 1/2026", pdf.Value<string>("name"));
            Assert.Equal(erp.PdfSize, pdf.Value<int>("size"));
            Assert.Null(ReturnInShop(7002)["pdf_document"]);
            Assert.All(erp.Pdfs, path => Assert.False(File.Exists(path)));
        }

        [Fact]
        public void SendOrderReturnPdfToShopByListItem_SendsTheSelectedReturnUnderItsDocument()
        {
            StartProgram(Token);
            var erp = new ErpReturns();
            erp.Add(7002, 502, "KFS 2/2026", realisedInKsef: true);
            var item = OrderReturnListItemVm.Map(new OrderReturnListItem { return_id = 7002, order_id = 1002, document = "KFS 2/2026" });

            // The returns form sets the document id of each imported return; without it the send
            // fails as a whole.
            ServiceCommand missing = Program.OrderReturnFeedback.SendOrderReturnPdfToShopByListItem(new[] { item }, erp);
            Assert.False(Assert.Single(missing.Results).success);

            item.DocumentId = 502;
            ServiceCommand command = Program.OrderReturnFeedback.SendOrderReturnPdfToShopByListItem(new[] { item }, erp);

            Assert.True(Assert.Single(command.Results).success);
            Assert.Equal(new long[] { 7002 }, erp.Marked.Select(id => (long)id));
            Assert.Equal("KFS 2/2026", ReturnInShop(7002)["pdf_document"].Value<string>("name"));
        }

        [Fact]
        public void ReturnTheShopFails_IsLeftUnmarked_TheOtherIsMarked()
        {
            StartProgram(Token);
            var erp = new ErpReturns();
            erp.Add(7001, 501, "KFS 1/2026", realisedInKsef: true);
            // a return the shop no longer has: the broker answers it with a failed result
            erp.Add(7009, 509, "KFS 9/2026", realisedInKsef: true);

            ServiceCommand command = Program.serviceCommand.SendOrderReturnPdfToShop(erp);

            Assert.Equal(new[] { true, false }, command.Results.Select(r => r.success));
            Assert.Equal(new long[] { 7001 }, erp.Marked.Select(id => (long)id));
            Assert.All(erp.Pdfs, path => Assert.False(File.Exists(path)));
        }

        [Fact]
        public void SendRefusedByTheShop_LeavesTheReturnUnmarked()
        {
            StartProgram("not-the-shop-key");
            var erp = new ErpReturns();
            erp.Add(7001, 501, "KFS 1/2026", realisedInKsef: true);

            ServiceCommand command = Program.serviceCommand.SendOrderReturnPdfToShop(erp);

            CommandResult refused = Assert.Single(command.Results);
            Assert.False(refused.success);
            Assert.Contains("Nieprawidłowy klucz brokera", refused.message);
            Assert.Empty(command.ServiceUtilityResults);
            Assert.Empty(erp.Marked);
            Assert.Null(ReturnInShop(7001)["pdf_document"]);
            Assert.All(erp.Pdfs, path => Assert.False(File.Exists(path)));
        }

        /// <summary>
        /// The stand-in shop's own record of a return (what the broker keeps, not what it lists).
        /// </summary>
        private JObject ReturnInShop(long id)
        {
            var data = (JObject)typeof(Shop).GetField("_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shop);
            return data["returns"].OfType<JObject>().Single(r => r["return_id"].Value<long>("remote_id") == id);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The ERP side of the service: imported returns with their correction documents, which
        /// of those documents KSeF has taken, PDFs rendered to the temp folder, and the returns
        /// marked as uploaded.
        /// </summary>
        private sealed class ErpReturns : ISferaOrderReturns
        {
            private readonly Dictionary<RemoteOrSubId, DocumentHeaderDto> documents = new Dictionary<RemoteOrSubId, DocumentHeaderDto>();
            private readonly HashSet<long> realised = new HashSet<long>();

            public readonly int PdfSize = 64;
            public readonly List<string> Pdfs = new List<string>();
            public readonly List<RemoteOrSubId> Marked = new List<RemoteOrSubId>();

            public void Add(long returnId, long documentId, string documentName, bool realisedInKsef)
            {
                documents.Add(returnId, new DocumentHeaderDto(documentId, documentName));
                if (realisedInKsef)
                    realised.Add(documentId);
            }

            public SendOrderRetrunPdfToStoreDto[] GetDataForSendOrderReturnPdfToStore() =>
                documents.Select(document => new SendOrderRetrunPdfToStoreDto(document, orderReturnCorrectionDocumentHeaderDto: null)).ToArray();

            public void MarkOrderReturnPdfAsUploadedToStore(RemoteOrSubId[] orderReturnsIds) => Marked.AddRange(orderReturnsIds);

            public string GenerujPdfZwrotu(RemoteOrSubId orderReturnId) => throw new NotSupportedException();

            public Dictionary<RemoteOrSubId, string> GenerujPdfZwrotow(RemoteOrSubId[] orderReturnIds) =>
                orderReturnIds.ToDictionary(id => id, id =>
                {
                    string path = Path.Combine(Path.GetTempPath(), "zwrot-" + id + "-" + Guid.NewGuid().ToString("N") + ".pdf");
                    File.WriteAllBytes(path, new byte[PdfSize]);
                    Pdfs.Add(path);
                    return path;
                });

            public Task<long[]> FilterDocumentIdsByKsefRealizationAsync(long[] documentIds, CancellationToken cancellationToken = default) =>
                Task.FromResult(documentIds.Where(realised.Contains).ToArray());
        }
    }
}
