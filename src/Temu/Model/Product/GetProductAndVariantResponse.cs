/*
 * Paged SKU listing where each entry ties a SKU's skuId and skuSn to its goods, with name, variant
 * spec name, price, currency, stock and weight. Result exposes only total, pageNo and skuList. The
 * other nested classes describe multi-site IDs, volume, retail price and spec pairs.
 */
namespace Temu.Model.Product
{
    internal class GetProductAndVariantResponse
    {
        public class Result
        {
            /// <summary>
            /// pageNo is nullable, so a response without it stays null rather than reading as page
            /// 0.
            /// </summary>
            public int? pageNo { get; set; }
            public int total { get; set; }
            public Skulist[] skuList { get; set; }
        }

        public class Skulist
        {
            public long goodsId { get; set; }
            public string specName { get; set; }
            /// <summary>
            /// price is a decimal, while weight and its unit stay strings.
            /// </summary>
            public decimal price { get; set; }
            public Weightinfo weightInfo { get; set; }
            public string currency { get; set; }
            public int stock { get; set; }
            public string goodsName { get; set; }
            public long skuId { get; set; }
            public string skuSn { get; set; }
        }

        public class Multisiteinfo
        {
            public Multisiteskuinfolist[] multiSiteSkuInfoList { get; set; }
            public int siteType { get; set; }
        }

        public class Multisiteskuinfolist
        {
            public int siteId { get; set; }
            /// <summary>
            /// These IDs are ints, whereas Skulist uses long for goodsId and skuId.
            /// </summary>
            public int goodsId { get; set; }
            public int skuId { get; set; }
            public int siteType { get; set; }
        }

        public class Volumeinfo
        {
            public string length { get; set; }
            public string width { get; set; }
            public string unit { get; set; }
            public string height { get; set; }
        }

        public class Weightinfo
        {
            public string weight { get; set; }
            public string unit { get; set; }
        }

        public class Retailprice
        {
            public string amount { get; set; }
            public string currency { get; set; }
        }

        public class Speclist
        {
            public long specId { get; set; }
            public long parentSpecId { get; set; }
        }

    }
}
