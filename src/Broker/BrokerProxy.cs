using System;
using System.Collections.Generic;
using Broker.BrokerTypes;

namespace Broker
{
    /// <summary>
    /// The program's link to the shop: every shop job goes through the commands of a proxy made by
    /// BrokerProxyFactory for the platform. Each back end overrides the commands it has; any other
    /// command throws NotImplementedException, which callers take as "not available here".
    /// </summary>
    public abstract class BrokerProxy : IDisposable
    {
        /// <summary>
        /// The source name broker errors are logged under.
        /// </summary>
        public static readonly string name = nameof(BrokerProxy);

        /// <summary>
        /// Settings of the shop-side broker: its address (the URL of its endpoint) and its key.
        /// </summary>
        public const string BrokerUrlKey = "BrokerUrl";
        public const string BrokerTokenKey = "BrokerToken";

        /// <summary>
        /// Temu works in process through its own client; every other platform talks to the broker
        /// installed on the shop's server, at the address and with the key from the settings.
        /// </summary>
        public static BrokerProxy BrokerProxyFactory(StorePlatform storePlatform)
        {
            if (storePlatform == StorePlatform.Temu)
            {
                return new TemuBrokerProxy(new Temu.Config.Context(StorePlatform.Temu, true));
            }
            return new HttpBrokerProxy(SOLVONIX.Settings.GetString(BrokerUrlKey), SOLVONIX.Settings.GetString(BrokerTokenKey));
        }

        /// <summary>
        /// A proxy set up from the values now on a back end's settings page, before they are saved.
        /// </summary>
        public static BrokerProxy BrokerProxyFactory(ConfigPage configPage)
        {
            if (configPage is BrokerConfigPage brokerPage)
            {
                return new HttpBrokerProxy(brokerPage.BrokerUrl, brokerPage.BrokerToken);
            }
            if (configPage is Temu.Config.ConnectionSettings temuPage)
            {
                return new TemuBrokerProxy(temuPage.GetBrokerContext());
            }
            throw new ArgumentException("Nieznana strona ustawień: " + configPage?.GetType().Name, nameof(configPage));
        }

        /// <summary>
        /// The settings that must hold a value before the platform's back end can be used.
        /// </summary>
        public static IEnumerable<string> GetMinimumConfig(StorePlatform storePlatform)
        {
            if (storePlatform == StorePlatform.Temu)
            {
                return new[] { "TemuApiBaseEndpoint", "TemuAppKey", "TemuInvoiceCustomerNip", "TemuInvoiceCustomerName", "TemuInvoiceCustomerCountryCodeIso" };
            }
            return new[] { BrokerUrlKey, BrokerTokenKey };
        }

        public virtual void Dispose()
        {
        }

        // Config

        public abstract ConfigPage GetConfigPage();

        public virtual Scope GetScope() => throw new NotImplementedException();

        public virtual TestCommandResult TestCommand() => throw new NotImplementedException();

        public virtual void UpgradeBrokerCommand(List<UpgradeBrokerCommandItem> files) => throw new NotImplementedException();

        public virtual GetStoresCommandResult GetStoresCommand() => throw new NotImplementedException();

        public virtual GetStoresCommandResult GetWarehousesCommand() => throw new NotImplementedException();

        public virtual GetStoresCommandResult GetPriceGroups() => throw new NotImplementedException();

        public virtual IEnumerable<IdNamePair> GetAvailableTags() => throw new NotImplementedException();

        public virtual IEnumerable<AdvancedConfigItem> GetAdvancedConfigItems() => throw new NotImplementedException();

        public virtual IEnumerable<MassProduct> GetMassProducts() => throw new NotImplementedException();

        public virtual PricesBindings GetPricesBindings() => throw new NotImplementedException();

        public virtual List<string> PrepareAvailablePricesWhenSomethingMissingInSfera(List<string> pricesMissingInSfera, List<PriceLevelMapping> priceLevels) => throw new NotImplementedException();

        // Orders

        /// <summary>
        /// Orders since dateFrom (null: any date) in one of the statuses (given by id or name; null or
        /// empty: any), newest first, at most limit of them (0: no limit).
        /// </summary>
        public virtual GetOrderListCommandResult GetOrderListCommand(DateTime? dateFrom, List<string> statuses, int limit) => throw new NotImplementedException();

        /// <summary>
        /// The orders with the given ids; with a status, only those in that status.
        /// </summary>
        public virtual GetOrdersCommandResult GetOrdersCommand(List<long> ids, string status) => throw new NotImplementedException();

        public virtual GetOrdersCommandResult GetOrdersBySubIdsCommand(List<string> subIds, string status) => throw new NotImplementedException();

        public virtual GetOrderStatusesCommandResult GetOrderStatusesCommand() => throw new NotImplementedException();

        public virtual OrderMarkerStorage GetOrderMarkerStorage() => throw new NotImplementedException();

        public virtual CommandResults SetOrdersAsImportedCommand(List<OrderImportFlag> orders) => throw new NotImplementedException();

        public virtual CommandResults SetOrderStatusCommand(List<OrderStatusFlag> orders) => throw new NotImplementedException();

        public virtual CommandResults UploadInvoicesCommand(List<OrderInvoice> invoices) => throw new NotImplementedException();

        public virtual CommandResult SetOrderInvoiceNumber(long orderId, string invoiceNumber) => throw new NotImplementedException();

        public virtual CommandResult SetOrderShippingNumber(long orderId, string subId, string shippingNumber, string carrier) => throw new NotImplementedException();

        // Products and customers

        /// <summary>
        /// The products of the store (0: the default one); with splitVariants each variant is a row
        /// of its own, otherwise a product's row lists its variants in variant_ids.
        /// </summary>
        public virtual GetProductsListCommandResult GetProductsListCommand(int storeId, bool splitVariants) => throw new NotImplementedException();

        public virtual GetProductsCommandResult GetProductsCommand(List<long> ids, List<long> variantIds, bool includeDescriptions, bool includeImages, int storeId) => throw new NotImplementedException();

        /// <summary>
        /// Results are keyed by each product's local_id; the message of a success is the shop's id.
        /// </summary>
        public virtual CommandResults CreateProductsCommand(List<Product> products, List<ProductPack> packs, List<Category> categories, List<IndividualPrice> individualPrices) => throw new NotImplementedException();

        /// <summary>
        /// Changes only the kinds of data whose flag is set. Results are keyed by local_id.
        /// </summary>
        public virtual CommandResults UpdateProductsCommand(List<Product> products, List<ProductPack> packs, List<Category> categories,
            bool names, bool descriptions, bool prices, bool stock, bool images, bool productCategories, bool weights, bool seoLinks,
            bool statuses, bool attributes, bool shortDescriptions, bool barcodes, bool manufacturers, List<IndividualPrice> individualPrices) => throw new NotImplementedException();

        public virtual CommandResults CreateVariableProductsCommand(List<VariableProduct> products, List<Category> categories) => throw new NotImplementedException();

        public virtual void UpdateFinalVariantDataCommand() => throw new NotImplementedException();

        public virtual string GetProductUrl(long id, bool isVariant) => throw new NotImplementedException();

        public virtual CommandResults AssignProductSymbolCommand(List<ProductSymbolAssignment> assignments) => throw new NotImplementedException();

        public virtual CommandResults CreateCustomersCommand(List<Customer> customers, bool sendEmails, string emailSubject, bool overwrite) => throw new NotImplementedException();

        // Returns

        /// <summary>
        /// One page of returns since dateFrom in one of the statuses, at most limit of them, after
        /// the return afterId (null: from the first) or from offset where the shop pages by offset.
        /// </summary>
        public virtual GetOrderReturnListCommandResult GetOrderReturnListCommand(DateTime? dateFrom, List<string> statuses, int limit, RemoteOrSubId afterId, int? offset) => throw new NotImplementedException();

        public virtual GetOrderReturnPositionDetailsCommandResult GetOrderReturnPositionDetailsCommand(RemoteOrSubId returnId) => throw new NotImplementedException();

        public virtual CommandResults SetOrderReturnStatusCommand(RemoteOrSubId[] returnIds, long statusId) => throw new NotImplementedException();

        /// <summary>
        /// Gives each return its ERP document number.
        /// </summary>
        public virtual CommandResults SetOrderReturnFieldsCommand(Dictionary<RemoteOrSubId, string> documentNumbers) => throw new NotImplementedException();

        public virtual CommandResults AddErpOrderReturnPdfToShopCommand(RemoteOrSubId returnId, RemoteOrSubId orderId, byte[] pdf, string documentName) => throw new NotImplementedException();

        public virtual string GetReturnOrderUrl(RemoteOrSubId returnId, DateTime date) => throw new NotImplementedException();
    }

    /// <summary>
    /// The broker version this program works with, per platform name (as StorePlatform names it,
    /// or "Magento2"); null where the platform has no shop-side broker.
    /// </summary>
    public static class TargetVersions
    {
        public static string GetForPlatform(string platform)
        {
            if (platform == "Magento2")
                return HttpBrokerProxy.ProtocolVersion;
            return Enum.TryParse(platform, out StorePlatform storePlatform) && storePlatform != StorePlatform.Temu ? HttpBrokerProxy.ProtocolVersion : null;
        }
    }
}
