/*
 * Order shapes for the list and detail calls, with parentOrderSn as the key they share.
 * GetOrderListResult pages parent orders as totalItemNum plus pageItems, and each item carries
 * only the parent order number, time and status. GetOrderDetailsResponse adds the parent's region,
 * shipping method and payment data, plus one OrderDetailsList entry per line with goods, SKU,
 * quantities, packages and linked products. GetOrderListOrderlist is a second line-item shape with
 * creation and document times.
 */
using Temu.Enum;

namespace Temu.Model.Order
{
    internal class GetOrderDetailsResponse
    {
        public OrderDetailsParentordermap parentOrderMap { get; set; }
        public OrderDetailsList[] orderList { get; set; }
    }
    public class OrderDetailsParentordermap
    {
        public string regionName3 { get; set; }
        public string regionName1 { get; set; }
        public string regionName2 { get; set; }
        public DeliveryChannelType shippingMethod { get; set; }
        public string[] fulfillmentWarning { get; set; }
        public long parentOrderTime { get; set; }
        public string orderPaymentType { get; set; }
        public int regionId { get; set; }
        public string parentOrderSn { get; set; }
        public int siteId { get; set; }
        public OrderStatus parentOrderStatus { get; set; }
        public bool hasShippingFee { get; set; }
    }
    public class OrderDetailsList
    {
        public string orderSn { get; set; }
        public long goodsId { get; set; }
        public Orderlabel[] orderLabel { get; set; }
        /// <summary>
        /// The line status is a plain int, while the parent's status uses the OrderStatus enum.
        /// </summary>
        public int orderStatus { get; set; }
        public string fulfillmentType { get; set; }
        public bool isCancelledDuringPending { get; set; }
        public string spec { get; set; }
        public string[] packageAbnormalTypeList { get; set; }
        public string orderPaymentType { get; set; }
        public string thumbUrl { get; set; }
        public string goodsName { get; set; }
        public long skuId { get; set; }
        /// <summary>
        /// quantity and originalOrderQuantity are kept side by side, so a line can report two
        /// different counts.
        /// </summary>
        public int quantity { get; set; }
        public string originalGoodsName { get; set; }
        public string[] fulfillmentWarning { get; set; }
        public string originalSpecName { get; set; }
        public int originalOrderQuantity { get; set; }
        /// <summary>
        /// Each line can carry several packages through packageSnInfo and several linked products
        /// through productList.
        /// </summary>
        public Packagesninfo[] packageSnInfo { get; set; }
        public Productlist[] productList { get; set; }
        /// <summary>
        /// long? lets a missing shipping time stay null instead of reading as 0.
        /// </summary>
        public long? orderShippingTime { get; set; }
    }
    public class Packagesninfo
    {
        public string packageSn { get; set; }
        public long packageDeliveryType { get; set; }
        public bool needPod { get; set; }
        public bool callSuccess { get; set; }
    }

    /// <summary>
    /// totalItemNum is the overall count, while pageItems holds only the current page.
    /// </summary>
    public class GetOrderListResult
    {
        public int totalItemNum { get; set; }
        public Pageitem[] pageItems { get; set; }
    }
    public class Pageitem
    {
        public GetOrderListParentordermap parentOrderMap { get; set; }
    }
    public class GetOrderListParentordermap
    {
        public long parentOrderTime { get; set; }
        public string parentOrderSn { get; set; }
        public OrderStatus parentOrderStatus { get; set; }
    }

    public class Parentorderlabel
    {
        public string name { get; set; }
        public int value { get; set; }
    }

    /// <summary>
    /// Compared with OrderDetailsList, this adds canceledQuantityBeforeShipment, orderCreateTime
    /// and the nullable document and qualification times, but has no packageSnInfo.
    /// </summary>
    public class GetOrderListOrderlist
    {
        public string orderSn { get; set; }
        public long goodsId { get; set; }
        public Orderlabel[] orderLabel { get; set; }
        public int orderStatus { get; set; }
        public string fulfillmentType { get; set; }
        public bool isCancelledDuringPending { get; set; }
        public string spec { get; set; }
        public string[] packageAbnormalTypeList { get; set; }
        public string orderPaymentType { get; set; }
        public string thumbUrl { get; set; }
        public string goodsName { get; set; }
        public long skuId { get; set; }
        public int canceledQuantityBeforeShipment { get; set; }
        public int quantity { get; set; }
        public long? earliestTimeGetShippingDocument { get; set; }
        public long orderCreateTime { get; set; }
        public string originalGoodsName { get; set; }
        public long? qualificationUploadEndTime { get; set; }
        public string[] fulfillmentWarning { get; set; }
        public string originalSpecName { get; set; }
        public int originalOrderQuantity { get; set; }
        public Productlist[] productList { get; set; }
        public long? orderShippingTime { get; set; }
    }

    public class Orderlabel
    {
        public string name { get; set; }
        public int value { get; set; }
    }

    /// <summary>
    /// Shared by both line shapes; productSkuId and productId are longs, like goodsId and skuId on
    /// the lines.
    /// </summary>
    public class Productlist
    {
        public long productSkuId { get; set; }
        public int soldFactor { get; set; }
        public string extCode { get; set; }
        public long productId { get; set; }
    }

}
