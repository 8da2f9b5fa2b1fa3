/*
 * Reads a stock update result: an overall flag, message and goods id, plus a per-SKU edit status
 * with an error code and message.
 */
namespace Temu.Model.Product.Response

{
    class UpdateProductStockResponse
    {
        public class Result
        {
            public string msg { get; set; }
            public Skustockeditstatusinfolist[] skuStockEditStatusInfoList { get; set; }
            public bool operateResult { get; set; }
            public long goodsId { get; set; }
        }

        public class Skustockeditstatusinfolist
        {
            /// <summary>
            /// Nullable, so a SKU with no error code keeps null instead of 0.
            /// </summary>
            public int? errorCode { get; set; }

            
            public bool stockEditStatus { get; set; }

            
            public long skuId { get; set; }

            
            public string errorMsg { get; set; }
        }
    }
}
