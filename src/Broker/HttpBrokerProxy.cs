using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Broker
{
    /// <summary>
    /// The broker installed on the shop's server, reached over HTTP: each command is a form POST to
    /// its one endpoint with the fields method, token and parameters (a JSON object), and the reply
    /// is the command's result as JSON. A reply other than 200 carries {"error": "..."}; 501 means
    /// the broker has no such command.
    /// </summary>
    public class HttpBrokerProxy : BrokerProxy
    {
        /// <summary>
        /// The version of the command set this client speaks; TestCommand gives the broker's own.
        /// </summary>
        public const string ProtocolVersion = "1.0";

        private const string content_type = "application/x-www-form-urlencoded";

        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings { Converters = { new XmlNodeConverter() } };

        private readonly string url;
        private readonly string token;

        public HttpBrokerProxy(string url, string token)
        {
            this.url = url;
            this.token = token;
        }

        public override ConfigPage GetConfigPage() => new BrokerConfigPage();

        /// <summary>
        /// Without an address, or with a broker that cannot be reached or refuses the key, nothing
        /// is in scope (the failure is logged under the proxy's name); the settings window reads
        /// the scope as it opens, also before the broker is set up or to mend its key.
        /// </summary>
        public override Scope GetScope()
        {
            try
            {
                return string.IsNullOrEmpty(url) ? 0 : Call<Scope>("GetScope");
            }
            catch (Exception e)
            {
                SOLVONIX.EventLog.Write(e, name);
                return 0;
            }
        }

        public override TestCommandResult TestCommand() => Call<TestCommandResult>("Test");

        public override void UpgradeBrokerCommand(List<UpgradeBrokerCommandItem> files) =>
            Call<object>("UpgradeBroker", new { files = files.Select(f => new { path = f.relative_path, data = f.data }) });

        public override GetStoresCommandResult GetStoresCommand() => Call<GetStoresCommandResult>("GetStores");

        public override GetStoresCommandResult GetWarehousesCommand() => Call<GetStoresCommandResult>("GetWarehouses");

        public override GetStoresCommandResult GetPriceGroups() => Call<GetStoresCommandResult>("GetPriceGroups");

        public override IEnumerable<IdNamePair> GetAvailableTags() => Call<List<IdNamePair>>("GetAvailableTags");

        public override IEnumerable<AdvancedConfigItem> GetAdvancedConfigItems() => Call<List<AdvancedConfigItem>>("GetAdvancedConfigItems");

        public override IEnumerable<MassProduct> GetMassProducts() => Call<List<MassProduct>>("GetMassProducts");

        public override PricesBindings GetPricesBindings() => Call<PricesBindings>("GetPricesBindings");

        public override List<string> PrepareAvailablePricesWhenSomethingMissingInSfera(List<string> pricesMissingInSfera, List<PriceLevelMapping> priceLevels) =>
            Call<List<string>>("PrepareAvailablePricesWhenSomethingMissingInSfera", new { prices_missing_in_sfera = pricesMissingInSfera, price_levels = priceLevels });

        public override GetOrderListCommandResult GetOrderListCommand(DateTime? dateFrom, List<string> statuses, int limit) =>
            Call<GetOrderListCommandResult>("GetOrderList", new { date_from = dateFrom, statuses, limit });

        public override GetOrdersCommandResult GetOrdersCommand(List<long> ids, string status) => Call<GetOrdersCommandResult>("GetOrders", new { ids, status });

        public override GetOrdersCommandResult GetOrdersBySubIdsCommand(List<string> subIds, string status) => Call<GetOrdersCommandResult>("GetOrdersBySubIds", new { sub_ids = subIds, status });

        public override GetOrderStatusesCommandResult GetOrderStatusesCommand() => Call<GetOrderStatusesCommandResult>("GetOrderStatuses");

        public override OrderMarkerStorage GetOrderMarkerStorage() => Call<OrderMarkerStorage>("GetOrderMarkerStorage");

        public override CommandResults SetOrdersAsImportedCommand(List<OrderImportFlag> orders) => Call<CommandResults>("SetOrdersAsImported", new { orders });

        public override CommandResults SetOrderStatusCommand(List<OrderStatusFlag> orders) => Call<CommandResults>("SetOrderStatus", new { orders });

        public override CommandResults UploadInvoicesCommand(List<OrderInvoice> invoices) =>
            Call<CommandResults>("UploadInvoices", new { invoices = invoices.Select(i => new { i.order_id, i.sub_id, file_name = Path.GetFileName(i.filePath), data = File.ReadAllBytes(i.filePath) }) });

        public override CommandResult SetOrderInvoiceNumber(long orderId, string invoiceNumber) =>
            Call<CommandResult>("SetOrderInvoiceNumber", new { order_id = orderId, invoice_number = invoiceNumber });

        public override CommandResult SetOrderShippingNumber(long orderId, string subId, string shippingNumber, string carrier) =>
            Call<CommandResult>("SetOrderShippingNumber", new { order_id = orderId, sub_id = subId, shipping_number = shippingNumber, carrier });

        public override GetProductsListCommandResult GetProductsListCommand(int storeId, bool splitVariants) =>
            Call<GetProductsListCommandResult>("GetProductsList", new { store_id = storeId, split_variants = splitVariants });

        public override GetProductsCommandResult GetProductsCommand(List<long> ids, List<long> variantIds, bool includeDescriptions, bool includeImages, int storeId) =>
            Call<GetProductsCommandResult>("GetProducts", new { ids, variant_ids = variantIds, include_descriptions = includeDescriptions, include_images = includeImages, store_id = storeId });

        public override CommandResults CreateProductsCommand(List<Product> products, List<ProductPack> packs, List<Category> categories, List<IndividualPrice> individualPrices) =>
            Call<CommandResults>("CreateProducts", new { products, packs, categories, individual_prices = individualPrices });

        public override CommandResults UpdateProductsCommand(List<Product> products, List<ProductPack> packs, List<Category> categories,
            bool names, bool descriptions, bool prices, bool stock, bool images, bool productCategories, bool weights, bool seoLinks,
            bool statuses, bool attributes, bool shortDescriptions, bool barcodes, bool manufacturers, List<IndividualPrice> individualPrices) =>
            Call<CommandResults>("UpdateProducts", new
            {
                products, packs, categories, individual_prices = individualPrices,
                fields = new { names, descriptions, prices, stock, images, categories = productCategories, weights, seo_links = seoLinks, statuses, attributes, short_descriptions = shortDescriptions, barcodes, manufacturers }
            });

        public override CommandResults CreateVariableProductsCommand(List<VariableProduct> products, List<Category> categories) =>
            Call<CommandResults>("CreateVariableProducts", new { products, categories });

        public override void UpdateFinalVariantDataCommand() => Call<object>("UpdateFinalVariantData");

        public override string GetProductUrl(long id, bool isVariant) => Call<string>("GetProductUrl", new { id, is_variant = isVariant });

        public override CommandResults AssignProductSymbolCommand(List<ProductSymbolAssignment> assignments) => Call<CommandResults>("AssignProductSymbol", new { assignments });

        public override CommandResults CreateCustomersCommand(List<Customer> customers, bool sendEmails, string emailSubject, bool overwrite) =>
            Call<CommandResults>("CreateCustomers", new { customers, send_emails = sendEmails, email_subject = emailSubject, overwrite });

        public override GetOrderReturnListCommandResult GetOrderReturnListCommand(DateTime? dateFrom, List<string> statuses, int limit, RemoteOrSubId afterId, int? offset) =>
            Call<GetOrderReturnListCommandResult>("GetOrderReturnList", new { date_from = dateFrom, statuses, limit, after_id = afterId, offset });

        public override GetOrderReturnPositionDetailsCommandResult GetOrderReturnPositionDetailsCommand(RemoteOrSubId returnId) =>
            Call<GetOrderReturnPositionDetailsCommandResult>("GetOrderReturnPositionDetails", new { return_id = returnId });

        public override CommandResults SetOrderReturnStatusCommand(RemoteOrSubId[] returnIds, long statusId) =>
            Call<CommandResults>("SetOrderReturnStatus", new { return_ids = returnIds, status_id = statusId });

        public override CommandResults SetOrderReturnFieldsCommand(Dictionary<RemoteOrSubId, string> documentNumbers) =>
            Call<CommandResults>("SetOrderReturnFields", new { documents = documentNumbers.Select(d => new { return_id = d.Key, document = d.Value }) });

        public override CommandResults AddErpOrderReturnPdfToShopCommand(RemoteOrSubId returnId, RemoteOrSubId orderId, byte[] pdf, string documentName) =>
            Call<CommandResults>("AddErpOrderReturnPdfToShop", new { return_id = returnId, order_id = orderId, pdf, document_name = documentName });

        public override string GetReturnOrderUrl(RemoteOrSubId returnId, DateTime date) => Call<string>("GetReturnOrderUrl", new { return_id = returnId, date });

        /// <summary>
        /// Sends one command and reads its result. Each request and response goes to HttpDebugger.
        /// A 501 reply throws NotImplementedException; any other error reply throws with the
        /// broker's error text after the HTTP message.
        /// </summary>
        private T Call<T>(string method, object parameters = null)
        {
            // Failing here stops a command from going out with no address or an empty token field.
            if (string.IsNullOrEmpty(url))
                throw new Exception("Nie ustawiono adresu brokera (" + BrokerUrlKey + ")");
            if (string.IsNullOrEmpty(token))
                throw new Exception("Nie ustawiono klucza brokera (" + BrokerTokenKey + ")");

            string postData = "method=" + WebUtility.UrlEncode(method) + "&token=" + WebUtility.UrlEncode(token)
                + "&parameters=" + WebUtility.UrlEncode(JsonConvert.SerializeObject(parameters, jsonSettings));
            byte[] byteArray = Encoding.UTF8.GetBytes(postData);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = content_type;
            request.Accept = "application/json";
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            request.ContentLength = byteArray.Length;

            long request_debug_id = HttpDebugger.HttpDebugger.DebugRequest(this, request, postData);
            string json;
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    json = reader.ReadToEnd();
                    HttpDebugger.HttpDebugger.DebugResponse(this, request_debug_id, response, json);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                string info = "";
                try
                {
                    // No response at all (a timeout, a refused connection) leaves info empty.
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        info = reader.ReadToEnd();
                    }
                }
                catch { }
                HttpDebugger.HttpDebugger.DebugResponse(this, request_debug_id, response, info);

                string error = ErrorText(info);
                if (response?.StatusCode == HttpStatusCode.NotImplemented)
                    throw new NotImplementedException(error, ex);
                if (error.Length > 0)
                    throw new Exception(ex.Message + ": " + error, ex);
                throw;
            }
            return JsonConvert.DeserializeObject<T>(json, jsonSettings);
        }

        /// <summary>
        /// The "error" of a JSON error reply, else the reply as it came.
        /// </summary>
        private static string ErrorText(string reply)
        {
            try
            {
                return JObject.Parse(reply).Value<string>("error") ?? reply;
            }
            catch
            {
                return reply;
            }
        }
    }
}
