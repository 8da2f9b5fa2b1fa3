/*
 * Reads the result of adding a product: the goods id, a product type code, and for each SKU its
 * id, outSkuSn and the specs it carries.
 */
namespace Temu.Model.Product.Response
{
    class AddProductResponse
    {
        public class Result
        {
            public long goodsId { get; set; }
            public int productType { get; set; }
            public Skuinfolist[] skuInfoList { get; set; }
        }

        public class Skuinfolist
        {
            /// <summary>
            /// Each spec has the same three fields as SpecDetailsPayload: parent spec id, spec id
            /// and name.
            /// </summary>
            public Speclist[] specList { get; set; }
            public long skuId { get; set; }
            public string outSkuSn { get; set; }
        }

        public class Speclist
        {
            
            public string specName { get; set; }

            
            public long specId { get; set; }

            
            public long parentSpecId { get; set; }
        }
    }
}
