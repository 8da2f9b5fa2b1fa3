/*
 * Reads stock per product: stockList has one entry per goods id, each with per-SKU entries giving
 * the SKU id, outSkuSn, an ordinary stock record and a pre-sale value typed object.
 */
namespace Temu.Model.Product.Response
{
    class GetProductStockListReponse
    {
        public class Result
        {
            public Stocklist[] stockList { get; set; }
        }

        public class Stocklist
        {
            
            public long goodsId { get; set; }

            
            public Skustockinfolist[] skuStockInfoList { get; set; }
        }

        public class Skustockinfolist
        {
            public Selfordinarystock selfOrdinaryStock { get; set; }
            public string outSkuSn { get; set; }
            public object selfPreSaleStock { get; set; }
            public long skuId { get; set; }
        }

        public class Selfordinarystock
        {
            public int stockType { get; set; }
            /// <summary>
            /// The count is an int, paired with a separate stockType code.
            /// </summary>
            public int stock { get; set; }
        }
    }
}
