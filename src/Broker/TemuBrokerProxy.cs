using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;
using Temu.Client;
using Temu.Config;

namespace Broker
{
    /// <summary>
    /// Temu, served in process by its own client: orders are read by their Temu number (sub_id)
    /// and products are created, read and have their prices and stock updated. Temu keeps no
    /// "imported" marker, so the program keeps it locally.
    /// </summary>
    public class TemuBrokerProxy : BrokerProxy
    {
        private readonly TemuClient client;

        public TemuBrokerProxy(Context context)
        {
            client = new TemuClient(context);
        }

        public override void Dispose()
        {
            client.Dispose();
        }

        public override ConfigPage GetConfigPage() => new ConnectionSettings();

        public override Scope GetScope() => Scope.Products_Export | Scope.Products_Update | Scope.Products_Import | Scope.Products_Import_Update;

        public override OrderMarkerStorage GetOrderMarkerStorage() => OrderMarkerStorage.Local;

        public override GetOrderStatusesCommandResult GetOrderStatusesCommand() => new GetOrderStatusesCommandResult { Statuses = client.GetOrderStatuses() };

        public override GetOrderListCommandResult GetOrderListCommand(DateTime? dateFrom, List<string> statuses, int limit) =>
            new GetOrderListCommandResult { Orders = client.GetOrderList(statuses, limit).Where(order => dateFrom == null || order.date >= dateFrom).ToList() };

        public override GetOrdersCommandResult GetOrdersBySubIdsCommand(List<string> subIds, string status) =>
            new GetOrdersCommandResult { Orders = subIds.Select(client.GetOrderBySubId).Where(order => string.IsNullOrEmpty(status) || order.Status?.id == status).ToList() };

        public override GetProductsListCommandResult GetProductsListCommand(int storeId, bool splitVariants) =>
            new GetProductsListCommandResult { ProductListItem = client.GetProductListItems() };

        public override GetProductsCommandResult GetProductsCommand(List<long> ids, List<long> variantIds, bool includeDescriptions, bool includeImages, int storeId) =>
            client.GetProducts((ids ?? new List<long>()).Concat(variantIds ?? new List<long>()).ToList(), includeDescriptions, includeImages);

        public override CommandResults CreateProductsCommand(List<Product> products, List<ProductPack> packs, List<Category> categories, List<IndividualPrice> individualPrices) =>
            client.CreateProducts(products);

        /// <summary>
        /// Temu takes prices and stock only; the other kinds of data are left as they are.
        /// </summary>
        public override CommandResults UpdateProductsCommand(List<Product> products, List<ProductPack> packs, List<Category> categories,
            bool names, bool descriptions, bool prices, bool stock, bool images, bool productCategories, bool weights, bool seoLinks,
            bool statuses, bool attributes, bool shortDescriptions, bool barcodes, bool manufacturers, List<IndividualPrice> individualPrices)
        {
            var results = new CommandResults();
            if (prices)
                results.Results.AddRange(client.UpdateProductPrices(products));
            if (stock)
                results.Results.AddRange(client.UpdateProductStocks(products));
            return results;
        }
    }
}
