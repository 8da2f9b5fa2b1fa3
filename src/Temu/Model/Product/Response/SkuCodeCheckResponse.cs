/*
 * Reports, for each outSkuSn checked, whether it is a duplicate and, if so, the SKU and goods ids
 * it clashes with.
 */
using Temu.Model.Product;

namespace Temu.Model.Product.Response
{
    class SkuCodeCheckResponse
    {
        public class Result
        {
            public Resultlist[] resultList { get; set; }
        }

        public class Resultlist
        {
            
            public string outSkuSn { get; set; }

            
            public bool isDuplicate { get; set; }

            
            /// <summary>
            /// Nullable, so null means no id was given rather than 0.
            /// </summary>
            public long? duplicateSkuId { get; set; }

            
            public long? duplicateGoodsId { get; set; }
        }
    }
}
