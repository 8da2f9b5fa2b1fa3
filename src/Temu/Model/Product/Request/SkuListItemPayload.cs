/*
 * Describes one SKU for a request: bar code, images, quantity, external id and spec details, plus
 * nested price and package objects from this namespace.
 */
namespace Temu.Model.Product.Request
{
    class SkuListItemPayload
    {
        public string barCodeId { get; set; }
        public string[] images { get; set; }
        public int barCodeType { get; set; }
        public int quantity { get; set; }
        public SpecDetailsPayload[] specDetails { get; set; }
        public string externalSkuId { get; set; }
        public PricePayload price { get; set; }
        public PackageinfoPayload packageInfo { get; set; }
    }
}
