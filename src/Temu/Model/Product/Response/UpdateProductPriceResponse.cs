/*
 * Reads a price update result: SKU ids split into success and failure lists, successful SKUs
 * grouped under a priceOrderSn, and failure reasons held as an untyped object.
 */
namespace Temu.Model.Product.Response
{
    class UpdateProductPriceResponse
    {
        public class Result
        {
            public Successpriceorderlist[] successPriceOrderList { get; set; }

            public object failedSkuReasonMap { get; set; }

            public long[] failedSkuList { get; set; }

            public long[] successSkuList { get; set; }
        }

        public class Successpriceorderlist
        {
            
            public long[] skuIdList { get; set; }

            
            public string priceOrderSn { get; set; }
        }

    }
}
